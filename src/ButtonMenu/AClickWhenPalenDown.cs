/*
 * Component with no behaviour: its Start and Update bodies are empty.
 */
using UnityEngine;

namespace ButtonMenu
{
	public class AClickWhenPalenDown : MonoBehaviour 
	{
		void Start () 
		{
			
		}
		
		void Update () 
		{
			
		}
	}
}
