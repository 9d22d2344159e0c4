using System;

/// <summary>
/// The run speed settings of the player's motor, which belongs to the engine's first-person
/// controller and is not here.
/// </summary>
[Serializable]
public class CharacterMotorMovement
{
	/// <summary>
	/// The factor that scales the player's run speed.
	/// </summary>
	public static float RunMultiplier = 1;
}
