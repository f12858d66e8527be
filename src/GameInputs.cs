/// <summary>
/// The inputs that a player or a computer opponent hands its fighter.
/// </summary>
public class GameInputs {

	public bool attack;
	public bool energy;
	public bool special;
	public bool charge;
	public bool guard;
	public bool dash;
	public bool changeTarget;
	public bool transformation;
	public float horizontal;
	public float vertical;

	public void ResetInputs() {
		attack = energy = special = charge = guard = dash = changeTarget = transformation = false;
		horizontal = vertical = 0;
	}
}
