/*
 * Sets this object's renderer material to material0 or material1 by index; any other number leaves
 * the current material unchanged.
 */
using UnityEngine;

public class BettaModulMaterials : MonoBehaviour {

	public Material material0,material1;

	public void SetMaterial(int _number)
	{
		switch (_number)
		{
		case 0:
		{
			renderer.material = material0;
			break;
		}
		case 1:
		{
			renderer.material = material1;
			break;
		}
		}
		
	}
}
