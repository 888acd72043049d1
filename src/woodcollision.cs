/*
 * Runs as a coroutine on each collision: the first contact with a collider tagged ground waits 0.2
 * seconds, then decrements Controller.woodfall and destroys this object.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class woodcollision : MonoBehaviour
{
	private bool isCollide;

	public woodcollision()
	{
	}

	public virtual IEnumerator OnCollisionEnter(Collision collision)
	{
		int num = 0;
		ContactPoint[] contacts = collision.contacts;
		int length = contacts.Length;
		while (num < length)
		{
			if (contacts[num].otherCollider.tag.Equals("ground") && !isCollide)
			{
				// This is set before the wait, so later contacts and collisions during the delay
				// skip the decrement.
				isCollide = true;
				yield return new WaitForSeconds(0.2f);
				Controller.woodfall--;
				UnityEngine.Object.Destroy(gameObject);
			}
			num++;
		}
	}

	public virtual void Main()
	{
	}
}
