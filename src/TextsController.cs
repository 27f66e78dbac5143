/*
 * The shared strings of the old scenes: event channels, state names, sound keys, Animator
 * parameters and object names. Each value is the literal its listeners use; "__" in a name stands
 * for "->" in an event name (and for "-" in the clip key gf-2), and "_" for a space in a clip name.
 */
public static class TextsController
{
	// Event channels of the characters (Character1.SubscribeChangeState)
	public const string GiraffeChangeState = "GiraffeChangeState";
	public const string PeppaChangeState = "PeppaChangeState";
	public const string GeorgeChangeState = "GeorgeChangeState";
	public const string MamaChangeState = "MamaChangeState";
	public const string PapaChangeState = "PapaChangeState";
	public const string DogChangeState = "DogChangeState";

	// State names (StateController1)
	public const string IdleTalkState = "IdleTalkState";
	public const string TakePassportState = "TakePassportState";
	public const string StampPassportState = "StampPassportState";
	public const string MoveState = "MoveState";
	public const string JoyRunState = "JoyRunState";
	public const string DogTicketMoveState = "DogTicketMoveState";

	// Events
	public const string PayTheFare = "PayTheFare";
	public const string TerminalChangeStatus = "TerminalChangeStatus";
	public const string SwitchOfGameType = "SwitchOfGameType";
	public const string StartTimer = "StartTimer";
	public const string SetActiveTask = "SetActiveTask";
	public const string LoadNextLevel = "LoadNextLevel";
	public const string NowDogCan__tProposeTicket = "NowDogCanProposeTicket";
	public const string OnLittleMapClick__OnMouseUpAsButton = "OnLittleMapClick->OnMouseUpAsButton";
	public const string CanvasController__FinalGoBack = "CanvasController->FinalGoBack";
	public const string AButtonLogicController__ChangeTapePositionToStart = "AButtonLogicController->ChangeTapePositionToStart";
	public const string AButtonLogicController__ChangeGameSettings = "AButtonLogicController->ChangeGameSettings";
	public const string AButtonLogicController__ChangeIsTapeMoving = "AButtonLogicController->ChangeIsTapeMoving";
	public const string AButtonLogicController__SetCollierStateToTrue = "AButtonLogicController->SetCollierStateToTrue";
	public const string DropBagSlot__ChangeisTrackMovingToFalse = "DropBagSlot->ChangeisTrackMovingToFalse";
	public const string DropBagSlot__ChangeIsCanSpeakNowWeCheckToTrue = "DropBagSlot->ChangeIsCanSpeakNowWeCheckToTrue";
	public const string ShowBagToCollectHandler__SetCollorToShownBags = "ShowBagToCollectHandler->SetCollorToShownBags";
	public const string TwoPlusStartLogic__ClearList = "TwoPlusStartLogic->ClearList";
	public const string TwoPlusStartLogic__LogicOfAddingTapableComponents = "TwoPlusStartLogic->LogicOfAddingTapableComponents";
	public const string Urn__StartAnimationOfTrill = "Urn->StartAnimationOfTrill";

	// Method names for Invoke
	public const string TriggerAction = "TriggerAction";

	// Sound keys
	public const string EverythingIsFine = "EverythingIsFine";
	public const string BuyTicketTo = "BuyTicketTo";
	public const string BuyTicketToSecond = "BuyTicketToSecond";
	public const string WePayCash = "WePayCash";
	public const string WePayCreditCard = "WePayCreditCard";
	public const string PayAllCash = "PayAllCash";
	public const string EnterPinCode = "EnterPinCode";
	public const string gf__2 = "gf-2";
	public const string Gippo_vzala_bytulky = "Gippo vzala bytulky";
	public const string Gippo_piet = "Gippo piet";

	// Animator parameters and states
	public const string IsTalking = "IsTalking";
	public const string ToIdle = "ToIdle";
	public const string joy = "joy";

	// Object names
	public const string map = "map";
	public const string StampPasportFivePlus = "StampPasportFivePlus";
	public const string StampPasportTwoPlus = "StampPasportTwoPlus";
}
