/// <summary>
/// Static flag for payment kind: SetTypeOfPaiment(0) selects ticket, any other value money.
/// </summary>
public static class TypeOfPaimentContainer1
{
	//true - money
	//false - ticket

    private static bool isMoneyPayment;


	public static void SetTypeOfPaiment(int type)
	{
		isMoneyPayment = type == 0 ? false : true;

	}

	public static bool IsMoneyChosen()
	{		
		return isMoneyPayment;
	}
}
