/*
 * Flips a Light on or off every frame; Start finds the object named "Torch" when no light was
 * assigned.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BlinkLight : MonoBehaviour
{
	public Light torch;

	public BlinkLight()
	{
	}

	public virtual void Start()
	{
		if (torch == null)
		{
			torch = GameObject.Find("Torch").GetComponent<Light>();
		}
	}

	public virtual void Update()
	{
		torch.enabled = !torch.enabled;
	}

	public virtual void Main()
	{
	}
}
