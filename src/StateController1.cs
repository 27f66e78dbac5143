/*
 * Runs a character's behavior as a set of named states. ChangeState looks the name up in a
 * per-controller cache. A cached state is re-entered with Enter(), while an unseen name is built
 * by Create, entered with Enter(character) and cached under the same name. Execute forwards each
 * call to the current state, and ClearStates empties the cache, so the next ChangeState to any
 * name builds a fresh state object.
 */
using System.Collections.Generic;
using Assets.Game._Airport_New.Scripts.Telvivik;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

public class StateController1
{
    #region Private Properties

    /// <summary>
    /// Maps each state name to its single State1 instance for this controller, so repeated switches
    /// reuse objects instead of creating new ones.
    /// </summary>
    private Dictionary<string, State1> statesCollection;
    private State1 currentState;
    /// <summary>
    /// The character passed to each newly created state on its first Enter.
    /// </summary>
    private Character1 character;

    #endregion

    #region Public Constructor

    public StateController1(Character1 character)
    {
        statesCollection = new Dictionary<string, State1>();
        this.character = character;
    }

    /// <summary>
    /// Builds the controller and enters the named state at once, so Execute can be called right
    /// away when the name is known.
    /// </summary>
    public StateController1(string state, Character1 character)
    {
        statesCollection = new Dictionary<string, State1>();
        this.character = character;
        ChangeState(state);
    }

    #endregion

    #region Create State

    /// <summary>
    /// Each recognized name creates its state class, enters it with the character, caches it under
    /// that exact name and returns it. Names are case-sensitive and must match a case label. For
    /// example, "Joy" creates a Joy1, while "JoyState" falls to the default case. An unrecognized
    /// name returns null and caches nothing.
    /// </summary>
    private State1 Create(string state)
    {
        switch (state)
        {
            case "IdleState":
                State1 idleState = new IdleState();
                idleState.Enter(character);
                // Add would throw on a duplicate key, but ChangeState reaches Create only for
                // names not yet in the cache.
                statesCollection.Add("IdleState", idleState);
                return idleState;
            case "MoveState":
                State1 moveState = new MoveState1();
                moveState.Enter(character);
                statesCollection.Add("MoveState", moveState);
                return moveState;
            case "JumpState":
                State1 jumpState = new JumpState();
                jumpState.Enter(character);
                statesCollection.Add("JumpState", jumpState);
                return jumpState;
            case "JumpFromTableState":
                State1 jumpFromTableState = new JumpFromTableState1();
                jumpFromTableState.Enter(character);
                statesCollection.Add("JumpFromTableState", jumpFromTableState);
                return jumpFromTableState;
            case "JumpToOfficerState":
                State1 jumpToOfficerState = new JumpToOfficerState1();
                jumpToOfficerState.Enter(character);
                statesCollection.Add("JumpToOfficerState", jumpToOfficerState);
                return jumpToOfficerState;
            case "AfraidState":
                State1 afraidState = new AfraidState();
                afraidState.Enter(character);
                statesCollection.Add("AfraidState", afraidState);
                return afraidState;
            case "AfraidSecondState":
                State1 afraid2 = new AfraidSecondState();
                afraid2.Enter(character);
                statesCollection.Add("AfraidSecondState", afraid2);
                return afraid2;
            case "DrinkState":
                State1 drinkState = new DrinkState();
                drinkState.Enter(character);
                statesCollection.Add("DrinkState", drinkState);
                return drinkState;
            case "TakeState":
                State1 takeState = new TakeState1();
                takeState.Enter(character);
                statesCollection.Add("TakeState", takeState);
                return takeState;
            case "IdleTalkState":
                State1 idleTalk = new IdleTalk();
                idleTalk.Enter(character);
                statesCollection.Add("IdleTalkState", idleTalk);
                return idleTalk;
            case "DogTicketMoveState":
                State1 dogTicketMove = new DogTicketMoveState();
                dogTicketMove.Enter(character);
                statesCollection.Add("DogTicketMoveState", dogTicketMove);
                return dogTicketMove;
            case "Joy":
                State1 joy = new Joy1();
                joy.Enter(character);
                statesCollection.Add("Joy", joy);
                return joy;
            case "JoyRunState":
                State1 joyRun = new JoyRunState();
                joyRun.Enter(character);
                statesCollection.Add("JoyRunState", joyRun);
                return joyRun;
            case "SpecRunTalkState":
                State1 specRunTalk = new SpecRunTalkState();
                specRunTalk.Enter(character);
                statesCollection.Add("SpecRunTalkState", specRunTalk);
                return specRunTalk;
            case "MoveToAirplaneState":
                State1 moveToAirplane = new MoveToAirplaneState1();
                moveToAirplane.Enter(character);
                statesCollection.Add("MoveToAirplaneState", moveToAirplane);
                return moveToAirplane;
            case "MoveUpstairsState":
                State1 moveUpstairs = new MoveUpstairsState1();
                moveUpstairs.Enter(character);
                statesCollection.Add("MoveUpstairsState", moveUpstairs);
                return moveUpstairs;
                
            case "GivePassportState":
                State1 givePassportState = new GivePassport();
                givePassportState.Enter(character);
                statesCollection.Add("GivePassportState", givePassportState);
                return givePassportState;
                
            case "TakePassportState":
                State1 takePassportState = new TakePassport1();
                takePassportState.Enter(character);
                statesCollection.Add("TakePassportState", takePassportState);
                return takePassportState;
                
            case "StampPassportState":
                State1 stampPassportState = new StampPassport1();
                stampPassportState.Enter(character);
                statesCollection.Add("StampPassportState", stampPassportState);
                return stampPassportState;
            default:
                return null;
        }
    }

    #endregion

    #region Clear State

    /// <summary>
    /// Assigning a new dictionary drops every cached state, but currentState keeps pointing at the
    /// old state until the next ChangeState.
    /// </summary>
    public void ClearStates()
    {
        statesCollection = null;
        statesCollection = new Dictionary<string, State1>();
    }

    #endregion

    #region Change state logic

    private bool IsState(string state)
    {
        // This is true only for names created through Create since the last ClearStates.
        return statesCollection.ContainsKey(state) ? true : false;
    }

    /// <summary>
    /// Callers must pass one of Create's names. An unknown name makes currentState null, and
    /// Execute then throws NullReferenceException.
    /// </summary>
    public void ChangeState(string state)
    {
        if (IsState(state))
        {
            currentState = statesCollection[state];
            // A cached state is re-entered through the parameterless Enter, because the character
            // went only to its first Enter in Create.
            currentState.Enter();
        }
        else
            currentState = Create(state);
    }

    #endregion

    /// <summary>
    /// Forwards one update to the current state. A state must already be set, either by the
    /// constructor that takes a name or by ChangeState.
    /// </summary>
    public void Execute()
    {
        currentState.Execute();
    }
}
