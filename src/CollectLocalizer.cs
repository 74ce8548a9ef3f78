using UnityEngine;

public class CollectLocalizer : MonoBehaviour {

	// some collect object can have names for specific enemy
	// so they can only be found by the enemy as me make them too
	public GameObject[] questObjects;

	// get the enemy localizer and set all names there too where is a needed collectable
	public void LocalizeObjects (EnemyLocalize localizer, int language) 
	{
		foreach (GameObject o in questObjects) 
		{
			// The localizer maps each object name by language, so quest items match the localized
			// enemy names.
			o.name = localizer.SetName (o.name, language);
		}
		Destroy (this); // done
	}
}
