using UnityEngine;

namespace CompleteProject
{
    /// <summary>
    /// Coin purchases for the stores. It sits beside a Purchaser and asks it for the coin pack
    /// whenever a store is short of coins.
    /// </summary>
    public class Khariddari : MonoBehaviour
    {
        private Purchaser scriptPurchaser;

        void Awake()
        {
            scriptPurchaser = GetComponent<Purchaser>();
        }

        /// <summary>
        /// coinsNeeded is the shortfall the store asked for; the purchase goes through the
        /// store's billing, and only ProcessPurchase credits anything.
        /// </summary>
        public void ChoosePurchase(int coinsNeeded)
        {
            Debug.Log("Coins needed = " + coinsNeeded);
            scriptPurchaser.BuyConsumable();
        }
    }
}
