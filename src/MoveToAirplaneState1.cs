/// <summary>
/// State in which the character walks to the airplane, as it walks on in MoveState1.
/// </summary>
public class MoveToAirplaneState1 : MoveState1
{
}
