// Stands in for Unity's Standard Assets (not on these machines): the first-person controller's motor,
// with the speeds that the scripts set. The host moves the player itself.
using System;

[Serializable]
public class CharacterMotorMovement
{
	public float maxForwardSpeed = 10.0f;
	public float maxSidewaysSpeed = 10.0f;
	public float maxBackwardsSpeed = 10.0f;
}

[Serializable]
public class CharacterMotor : UnityEngine.MonoBehaviour
{
	public CharacterMotorMovement movement = new CharacterMotorMovement();
}
