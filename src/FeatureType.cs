using Path = System.IO.Path;

using UnityEngine;

using UnityEngine.Rendering;

using UnityScript.Lang;


[System.Serializable]
public enum FeatureType
{
	Mountains,
	Hills,
	Plateaus
}
