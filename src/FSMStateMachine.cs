// Runs one FSMBaseState at a time.
public class FSMStateMachine
{
	private FSMBaseState currentState;

	public void changeToNextState(FSMBaseState nextState)
	{
		// The old state exits before the new one enters; nextState must not be null, as DoEnter is
		// unguarded.
		if (currentState != null)
		{
			currentState.DoExit();
		}
		currentState = nextState;
		currentState.DoEnter();
	}

	public void FSMUpdate()
	{
		if (currentState != null)
		{
			currentState.DoExecute();
		}
	}
}
