/// <summary>
/// Static flag: type 0 stores false, and any other value marks money as chosen.
/// </summary>
public static class TypeOfPaimentContainer
{
	private static bool isMoneyPayment ;

	public static void SetTypeOfPaiment( int type)
	{
		isMoneyPayment = type == 0? false : true;
	}

	public static bool IsMoneyChosen()
	{
		return isMoneyPayment;
	}
}
