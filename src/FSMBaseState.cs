// A state of an FSMStateMachine.
public class FSMBaseState
{
	protected FSMStateMachine stateMachine;

	/// <summary>
	/// Subclasses reach their owning machine through stateMachine, for example to call
	/// changeToNextState.
	/// </summary>
	public FSMBaseState(FSMStateMachine stateMachine)
	{
		this.stateMachine = stateMachine;
	}

	public virtual void DoEnter()
	{
	}

	public virtual void DoExecute()
	{
	}

	public virtual void DoExit()
	{
	}
}
