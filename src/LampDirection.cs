/*
 * Every frame turns this object toward the main camera's forward direction with its vertical part
 * removed, so the object only turns around the vertical axis.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LampDirection : MonoBehaviour
{
	public LampDirection()
	{
	}

	public virtual void Update()
	{
		Vector3 vector = Camera.main.transform.forward;
		vector = new Vector3(vector.x, 0, vector.z);
		transform.rotation = Quaternion.LookRotation(vector);
	}

	public virtual void Main()
	{
	}
}
