/*
 * Every frame, copies this RectTransform's active children, in hierarchy order, into childs and
 * sizes the rect to the active count times ElementSize plus Padding wide, with a height delta of
 * zero.
 */
using UnityEngine;

public class ClampRectTransform : MonoBehaviour
{
    public float Padding;

    public float ElementSize;

    public float ViewSize;


    public float LeftPadding;
    public GameObject  main;
    public GameObject[] childs;
    private RectTransform rt;
    public int amountofelements;
    public int amountofactiveelements;
    public float  contentsize;
    // Use this for initialization
    void Start()
    {
        rt = GetComponent<RectTransform>();

    }

    public void ActiveChild()
    {
        amountofelements = rt.childCount;
        int activeCount = 0;
        for (int i = 0; i < amountofelements; i++)
        {
            main = rt.GetChild(i).gameObject;
            if (main.activeInHierarchy == true)
            {
                // childs needs a slot for every active child; entries past the active count keep
                // their old contents.
                childs[activeCount] = main;
                activeCount++;
            }
        }

        amountofelements = childs.Length;
        amountofactiveelements = activeCount;

        // For example 4 active children with ElementSize 100 and Padding 10 give a width of 440.
        contentsize=amountofactiveelements*(ElementSize+Padding);

        rt.sizeDelta = new Vector2(contentsize, 0);
    }
    // Update is called once per frame
    void Update()
    {
        ActiveChild();
    }
}
