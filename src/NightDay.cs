using System;
using UnityEngine;

[Serializable]
public class NightDay : MonoBehaviour
{
	/// <summary>
	/// Seconds of play; one game hour passes for every 60 of them.
	/// </summary>
	public static float myTime;

	public static int Hours;

	public virtual void Update()
	{
		myTime += Time.deltaTime;
		Hours = (int) (myTime / 60) % 24;
	}
}
