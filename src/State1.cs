/// <summary>
/// Base for character states: Enter(Character1) stores the character for subclasses, which supply
/// Execute and the parameterless Enter.
/// </summary>
public abstract class State1
{
    protected Character1 characherUnit;

    public abstract void Execute();
    public abstract void Enter();

    protected State1()
    {
    }
      
    public virtual void Enter(Character1 character)
    {
        characherUnit = character;
    }
}
