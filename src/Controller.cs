using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Controller : MonoBehaviour
{
	/// <summary>
	/// The number of logs still falling; each log counts it down once it lands on the ground.
	/// </summary>
	[NonSerialized]
	public static int woodfall;

	public Controller()
	{
	}

	public virtual void Main()
	{
	}
}
