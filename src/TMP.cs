/*
 * On click, fetches the BagsController from the service locator and calls its FORTEST method.
 */
using ServiceLocator;
using UnityEngine;
using XRay;

public class TMP : MonoBehaviour
{	
	public void OnClick()
	{
		Services.Instanсe.Get<BagsController1>().FORTEST();
	}
}
