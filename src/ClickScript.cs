using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class ClickScript : MonoBehaviour
{
	public GuiScript target;

	private GameObject clickedObject;

	/// <summary>
	/// Shared by every ClickScript and filled in Awake, so it holds only the AudioSources that
	/// exist when the most recent instance wakes; sources created later are never stopped by
	/// StopAllAudio.
	/// </summary>
	[NonSerialized]
	private static AudioSource[] allAudioSources;

	/// <summary>
	/// Static and shared across all residents, so it is the pause state of whichever voice is
	/// current in target.charText, not of this object.
	/// </summary>
	[NonSerialized]
	public static bool paused = false;

	private Rigidbody clickedRigidbody;

	/// <summary>
	/// Per instance, so the cooldown applies only to clicks on this object; another object's boost
	/// is not blocked by it.
	/// </summary>
	private bool speedBoostCooldown;

	/// <summary>
	/// The object whose boost began last; only its timer sets the run speed back, so an earlier
	/// boost ending does not cut a later one short.
	/// </summary>
	[NonSerialized]
	private static ClickScript lastBooster;

	public virtual void Awake()
	{
		allAudioSources = Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
	}

	public virtual void Update()
	{
		Ray ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward);
		RaycastHit hitInfo = default(RaycastHit);
		// Tests only this object's collider, within 5 units of the camera, so nearer objects in
		// front do not block the hit.
		if (GetComponent<Collider>().Raycast(ray, out hitInfo, 5f))
		{
			Debug.DrawRay(ray.origin, ray.direction * 5f, Color.green);
			if (Input.GetMouseButtonDown(0))
			{
				// Stored before the coroutine starts because objectClicked reads the AudioSource
				// from this field on its first step.
				clickedObject = hitInfo.transform.gameObject;
				StartCoroutine(this.objectClicked(hitInfo.transform.gameObject.name));
			}
		}
	}

	/// <summary>
	/// Linear scan of target.records by Boo equality; an empty list returns false, and a character
	/// is added only when this returns false, so records holds no duplicates.
	/// </summary>
	public virtual bool isRecorded(object character)
	{
		for (int idx = 0; idx < target.records.length; idx ++)
		{
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(character, target.records[idx]))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Dispatches on the clicked object's name. The same branch logic repeats for each resident:
	/// same resident while playing pauses, same resident while paused resumes, anything else stops
	/// all audio and starts this one.
	/// </summary>
	public virtual IEnumerator objectClicked(object objectClicked)
	{
		// Fetched before the name test, so objects with no AudioSource still reach the Rigidbody
		// or "Nothing..." branches; only the resident branches use it.
		AudioSource thisGameObjectAudioSource = clickedObject.GetComponent<AudioSource>();
		
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(objectClicked, "PaulAndJulia")) 
		{
			// Pause is chosen by the displayed name, so a label left over from another branch can
			// route a click here.
			if (target.charText == "Paul And Julia" && !paused) // Is playing and pausing
			{
				thisGameObjectAudioSource.Pause();
				paused = true;

				Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition(target.charText, " Paused"));
			}
			else if (target.charText == "Paul And Julia" && paused) // Already paused and unpausing
			{
				thisGameObjectAudioSource.Play();
				paused = false;

				Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition(target.charText, " UnPaused"));
			}
			else // Another person wants to play their audio tape
			{
				// Stop all AudioTapes
				StopAllAudio();
				
				// Play the one selected
				Debug.Log(objectClicked);
				thisGameObjectAudioSource.Play();
				paused = false;

				// Update the charText for Display
				target.charText = "Paul And Julia";
				
				// If not already recorded them add them
				if (!isRecorded(target.charText))
				{
					// These three pushes keep records, paused and recordedAudioClips parallel; one
					// index refers to the same resident in each list.
					target.records.Push(target.charText);
					target.paused.Push(false);
					target.recordedAudioClips.Push(thisGameObjectAudioSource.clip);
				}
				
			}
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(objectClicked, "Mandy")) 
		{
			if (target.charText == "Mandy" && !paused) // Is playing and pausing
			{
				thisGameObjectAudioSource.Pause();
				paused = true;

				Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition(target.charText, " Paused"));
			}
			else if (target.charText == "Mandy" && paused) // Already paused and unpausing
			{
				thisGameObjectAudioSource.Play();
				paused = false;

				Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition(target.charText, " UnPaused"));
			}
			else // Another person wants to play their audio tape
			{
				// Stop all AudioTapes
				StopAllAudio();

				// Play the one selected
				Debug.Log(objectClicked);
				thisGameObjectAudioSource.Play();
				paused = false;

				// Update the charText for Display
				target.charText = "Mandy";

				// If not already recorded them add them
				if (!isRecorded(objectClicked))
				{
					target.records.Push(target.charText);
					target.paused.Push(false);
					target.recordedAudioClips.Push(thisGameObjectAudioSource.clip);
				}
			}
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(objectClicked, "Lee")) 
		{
			if (target.charText == "Lee" && !paused) // Is playing and pausing
			{
				thisGameObjectAudioSource.Pause();
				paused = true;

				Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition(target.charText, " Paused"));
			}
			else if (target.charText == "Lee" && paused) // Already paused and unpausing
			{
				thisGameObjectAudioSource.Play();
				paused = false;

				Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition(target.charText, " UnPaused"));
			}
			else // Another person wants to play their audio tape
			{ 
				// Stop all AudioTapes
				StopAllAudio();
				
				// Play the one selected
				Debug.Log(objectClicked);
				thisGameObjectAudioSource.Play();
				paused = false;

				// Update the charText for Display
				target.charText = "Lee";
				
				// If not already recorded them add them
				if (!isRecorded(objectClicked))
				{
					target.records.Push(target.charText);
					target.paused.Push(false);
					target.recordedAudioClips.Push(thisGameObjectAudioSource.clip);
				}
			}
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(objectClicked, "Gary")) 
		{
			if (target.charText == "Gary" && !paused) // Is playing and pausing
			{
				thisGameObjectAudioSource.Pause();
				paused = true;

				Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition(target.charText, " Paused"));
			}
			else if (target.charText == "Gary" && paused) // Already paused and unpausing
			{
				thisGameObjectAudioSource.Play();
				paused = false;

				Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition(target.charText, " UnPaused"));
			}
			else // Another person wants to play their audio tape
			{ 
				// Stop all AudioTapes
				StopAllAudio();
				
				// Play the one selected
				Debug.Log(objectClicked);
				thisGameObjectAudioSource.Play();
				paused = false;

				// Update the charText for Display
				target.charText = "Gary";

				// If not already recorded them add them
				if (!isRecorded(objectClicked))
				{
					target.records.Push(target.charText);
					target.paused.Push(false);
					target.recordedAudioClips.Push(thisGameObjectAudioSource.clip);
				}
			}
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(objectClicked, "Charlotte")) 
		{
			if (target.charText == "Charlotte" && !paused) // Is playing and pausing
			{
				thisGameObjectAudioSource.Pause();
				paused = true;

				Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition(target.charText, " Paused"));
			}
			else if (target.charText == "Charlotte" && paused) // Already paused and unpausing
			{
				thisGameObjectAudioSource.Play();
				paused = false;

				Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition(target.charText, " UnPaused"));
			}
			else // Another person wants to play their audio tape
			{ 
				// Stop all AudioTapes
				StopAllAudio();
				
				// Play the one selected
				Debug.Log(objectClicked);
				thisGameObjectAudioSource.Play();
				paused = false;

				// Update the charText for Display
				target.charText = "Charlotte";

				// If not already recorded them add them
				if (!isRecorded(objectClicked))
				{
					target.records.Push(target.charText);
					target.paused.Push(false);
					target.recordedAudioClips.Push(thisGameObjectAudioSource.clip);
				}
			}
		}
		else  if (clickedObject.GetComponent("Rigidbody") != null)
		{
			clickedRigidbody = (Rigidbody) clickedObject.GetComponent("Rigidbody");
			clickedRigidbody.AddForce(UnityEngine.Random.insideUnitSphere * 450);
			// Waited on so this coroutine lasts as long as the boost or the cooldown message.
			yield return StartCoroutine(this.ClickThing("15 seconds speed boost..."));
		}
		else
		{
			target.charText = "Nothing...";
			yield return new WaitForSeconds(2.5f);
			target.charText = string.Empty;
		}
	}


	/// <summary>
	/// Stops every source found at Awake except one whose object is named "Ground", which keeps
	/// playing throughout.
	/// </summary>
	public static void StopAllAudio()
	{
		foreach (AudioSource audioSource in allAudioSources)
		{
			if (audioSource.name != "Ground")
			{
				audioSource.Stop();
			}
		}
	}

	/// <summary>
	/// With no cooldown, the run speed is doubled for 15 seconds, then a 35 second cooldown
	/// follows, so the boost can come back at most every 50 seconds per object. During cooldown,
	/// only a 2.5 second message is shown.
	/// </summary>
	public virtual IEnumerator ClickThing(object textToShow)
	{
		if (!speedBoostCooldown)
		{
			target.charText = ((string) Boo.Lang.Runtime.RuntimeServices.Coerce(textToShow, typeof(string)));
			// Static, so the boost changes the run speed for the whole game, not only for this
			// object.
			CharacterMotorMovement.RunMultiplier = 2;
			speedBoostCooldown = true;
			lastBooster = this;
			yield return new WaitForSeconds(15f);
			if (lastBooster == this)
			{
				CharacterMotorMovement.RunMultiplier = 1;
				// Clears the text even when a resident's name has replaced the boost message in the
				// meantime.
				target.charText = string.Empty;
			}
			yield return StartCoroutine(this.CoolDown());
		}
		else
		{
			target.charText = "Speed is Cooling Down.";
			yield return new WaitForSeconds(2.5f);
			target.charText = string.Empty;
		}
	}

	/// <summary>
	/// Resets the flag only after the wait, so clicks in those 35 seconds get the cooldown message.
	/// </summary>
	public virtual IEnumerator CoolDown()
	{
		yield return new WaitForSeconds(35f);
		speedBoostCooldown = false;
	}
}
