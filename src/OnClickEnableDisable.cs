/*
 * Empty component: its constructor, Start and Update do nothing.
 */
using UnityEngine;


public class OnClickEnableDisable: MonoBehaviour
{

	public OnClickEnableDisable()
	{


	}
 void Start()
{
}
void Update()
{
}

}
