/*
 * Runs a cabin feeding mini-game. Passengers listed in cross-scene data are seated and grouped
 * into rows, and the stewardess and camera visit one row at a time. Each passenger asks for a
 * random food whose type has not been requested yet, and clicking the matching food completes that
 * passenger. Completion raises OnComplete, which calls SetNextPassenger. When a row has no more
 * passengers the next row follows. After the last row, the stewardess walks back, an announcement
 * plays, and the HarmfulClient scene loads. Init must seat passengers before FillingRows and
 * SetActions, because both of those read _pessengersNeed.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using FenveFen;
using UnityEngine;
using System;
using System.Linq;
using Assets.Game._Airport_New.Scripts._Telvivik;

// ReSharper disable once CheckNamespace

public class FeedGameController : MonoBehaviour
{
    [SerializeField]
    private AirportNew.PassangersSeatingsMiniGame.Character.Stewardess _stewardess;
    private ChairsRow _currenChairsRow;
    private MyPassangerFeed _currenPassengerService;
    [SerializeField]
    private List<MyPassangerFeed> _pessengersAll = new List<MyPassangerFeed>();
    /// <summary>
    /// Rebuilt by SitDownPassengers from the cross-scene data; only these passengers are fed.
    /// </summary>
    private List<MyPassangerFeed> _pessengersNeed = new List<MyPassangerFeed>();
    [SerializeField]
    private List<MyChair> _chairs = new List<MyChair>();
    [SerializeField]
    private List<ChairsRow> _chairsRows= new List<ChairsRow>();
    [SerializeField]
    private List<MyFood> _foods = new List<MyFood>();
    /// <summary>
    /// Food types already requested in this scene, so no type is asked for twice.
    /// </summary>
    private List<MyFood> _usedFoods = new List<MyFood>();
    public AudioSource dictor;
    public AudioSource Steps;
    private Scenes _nextScene;

    void Start()
    {
        Airport3Parameters.SetBackMusic(0.5f);
        StartCoroutine(Init());
        // Foods are not clickable until a passenger states a wish.
        ActiveFoods(false);
    }

    private IEnumerator Init()
    {
        SitDownPassengers();
        FillingRows();
        SetActions();
        SetNextChairsRow();
        AudioController.PlaySound("hp-13", AudioController.StreamGroup.FX,  1f, false, 1f);
        // Waits for the full length of the intro clip before the stewardess starts moving.
        yield return new WaitForSeconds(LanguageAudio.GetSoundByName("hp-13", true).length);
        MoveNext();

    }

    /// <summary>
    /// The walk and the camera move both take 2 seconds and run side by side. The next passenger is
    /// chosen when the camera sequence ends, not when the stewardess arrives.
    /// </summary>
    private void MoveNext()
    {
        _stewardess.ChangeStateBehaviour(AirportNew.AirportEnums.States.StateEnum.TAKE_ITEM_STATE);
        DOVirtual.DelayedCall(0.5f, delegate
        {
            Steps.Play();
            _stewardess.Move(2f, _currenChairsRow.GetStewardessPosition(),
                delegate
                {
                    _stewardess.ChangeStateBehaviour(AirportNew.AirportEnums.States.StateEnum.IDLE_STATE);
                });

            var seq = DOTween.Sequence();
            seq.SetEase(Ease.OutCirc);
            seq.Join(Camera.main.transform.DOMove(_currenChairsRow.GetCameraPosition(), 2f));
            seq.Join(Camera.main.DOOrthoSize(2.5f, 2f));
            seq.OnComplete(SetNextPassenger);
        }, false);
    }

    private void SetNextPassenger()
    {
        
        Steps.Stop();
        _currenPassengerService = _currenChairsRow.GetNextPassenger();
        // Unity's implicit bool check; it is false when the row has no passenger left.
        if (_currenPassengerService )
        {
            MyFood food = GetFood();
            _currenPassengerService.WishSmth(food);
            ActiveFoods(true);
            
        }
        else
        {
            if (!_currenChairsRow.IsLastRow())
            {
                SetNextChairsRow();
                MoveNext();
            }
            else
            {
                _stewardess.ChangeStateBehaviour(AirportNew.AirportEnums.States.StateEnum.TAKE_ITEM_STATE);
                // After the last row, the row at index 3 is used as the stewardess's return spot.
                // The camera goes back to x=0, y=0 with an orthographic size of 4.5.
                _currenChairsRow = _chairsRows[3];
                DOVirtual.DelayedCall(0.5f, delegate
                {
                    Steps.Play();
                    // Negating the x scale mirrors the sprite so she faces the walk direction. The
                    // flip at the end of the sequence restores it.
                    _stewardess.transform.localScale = new Vector2(_stewardess.transform.localScale.x * -1, _stewardess.transform.localScale.y);
                    _stewardess.Move(2f, _currenChairsRow.GetStewardessPosition(),
                        delegate
                        {
                            _stewardess.ChangeStateBehaviour(AirportNew.AirportEnums.States.StateEnum.IDLE_STATE);
                        });

                    var seq = DOTween.Sequence();
                    seq.SetEase(Ease.OutCirc);
                    seq.Join(Camera.main.transform.DOMove(new Vector3(0, 0, Camera.main.transform.position.z ), 2f));
                    seq.Join(Camera.main.DOOrthoSize(4.5f, 2f));
                    seq.OnComplete(delegate
                    {
                        _stewardess.ChangeStateBehaviour(AirportNew.AirportEnums.States.StateEnum.IDLE_TALK_STATE);
                        _stewardess.transform.localScale = new Vector2(_stewardess.transform.localScale.x * -1, _stewardess.transform.localScale.y);
                        Steps.Stop();
                        // The length returned by PlayStream is used as the delay, so the idle
                        // state waits for the announcement to finish. The level loads one second
                        // after that.
                        DOVirtual.DelayedCall(AudioController.PlayStream(dictor, LanguageAudio.GetSoundByName("sds-36", true)), delegate
                        {

                            _stewardess.ChangeStateBehaviour(AirportNew.AirportEnums.States.StateEnum.IDLE_STATE);
                            DOVirtual.DelayedCall(1, delegate
                            {
                                LoadNextLevel();
                            }, true); 

                        }, true);
                    });
                    
                } , true);
            }
        }
    }

    /// <summary>
    /// Draws random foods recursively until it finds one whose type is not in _usedFoods. The match
    /// is by type, so two food objects that share a type count as one. The chosen food is recorded
    /// before it is returned.
    /// </summary>
    private MyFood GetFood()
    {
        MyFood randomFood = _foods.GetRandomElement();
        if (CheckIfItemBeenUsed(randomFood))
        {
            randomFood = GetFood();
        }
        _usedFoods.Add(randomFood);
        return randomFood;
    }

    private bool CheckIfItemBeenUsed(MyFood item)
    {
        foreach (MyFood t in _usedFoods)
        {
            if (item.type == t.type)
            {
                return true;
            }
        }
        return false;
    }

    private void LoadNextLevel()
    {
        _nextScene = Scenes.HarmfulClient;
        SceneLoader.Instance.SwitchToScene(_nextScene);
    }


    public void Test()
    {
        _nextScene = Scenes.Map;
    }

    /// <summary>
    /// The first call picks a C row. After that the order is C to B to A, and a D row leads to C.
    /// If several rows share a type, the last one in the list is used.
    /// </summary>
    private void SetNextChairsRow()
    {
        if (_currenChairsRow == null)
        {
             _currenChairsRow = _chairsRows.Last(ch => ch.type == ChairRow.C);
            return;
        }
        switch (_currenChairsRow.type)
        {
            case ChairRow.B:
                _currenChairsRow = _chairsRows.Last(ch => ch.type == ChairRow.A);
                break;
            case ChairRow.C:
                _currenChairsRow = _chairsRows.Last(ch => ch.type == ChairRow.B);
                break;
            case ChairRow.D:
                _currenChairsRow = _chairsRows.Last(ch => ch.type == ChairRow.C);
                break;
        }
    }

    private void SetActions()
    {
        foreach (MyFood f in _foods)
        {
            // The local copy gives each lambda its own food to pass to CheckTypeFood.
            MyFood food = f;
            f.OnMouseBDown += () => CheckTypeFood(food);
        }

        foreach (MyPassangerFeed t in _pessengersNeed)
        {
            t.OnComplete += SetNextPassenger;
        }
    }

    private void CheckTypeFood(MyFood food)
    {
        // On a match, all foods are disabled to block further clicks, and Complete runs 0.5
        // seconds later, which leads on to SetNextPassenger. On a mismatch the foods stay enabled,
        // so the player can try again. A voice line plays only if the announcer is silent, so
        // lines never cut each other off.
        if (_currenPassengerService.GetWish().type == food.type)
        {
            ActiveFoods(false);
            _currenPassengerService.SwitchAnimation(PersAnim.Joy);
            if (!dictor.isPlaying)
            {
                AudioController.PlayStream(dictor, LanguageAudio.GetSoundByName("sds-34", true));
            }
            DOVirtual.DelayedCall(0.5f, () => _currenPassengerService.Complete(),true);
            
        }
        else
        {
            if (!dictor.isPlaying)
            {
                AudioController.PlayStream(dictor, LanguageAudio.GetSoundByName("sds-35", true));
            }
            _currenPassengerService.SwitchAnimation(PersAnim.BecomeSad);
        }
    }

    private void FillingRows()
    {
        foreach (ChairsRow t in _chairsRows)
        {
            if (t)
            {
                t.ClearPassengersList();
            }
        }
        foreach (MyPassangerFeed pess in _pessengersNeed)
        {
            // Chair ids map in pairs to rows: 0–1 to row 0, 2–3 to row 1, 4–5 to row 2, and 6–7 to
            // row 3. For example, chair id 5 goes to _chairsRows[2]. Any other id is added to no
            // row.
            switch (pess.GetChair().id)
            {
                case 0:
                case 1:
                    _chairsRows[0].AddPassenger(pess);
                    break;
                case 2:
                case 3:
                    _chairsRows[1].AddPassenger(pess);
                    break;
                case 4:
                case 5:
                    _chairsRows[2].AddPassenger(pess);
                    break;
                case 6:
                case 7:
                    _chairsRows[3].AddPassenger(pess);
                    break;
            }
        }
    }

    private void SitDownPassengers()
    {
        // With fewer stored entries than passengers, the data is replaced by one default entry per
        // passenger index. Each entry is built from the index i and the color enum value cast from
        // i.
        if (CroossSceneData.GetData().Count < _pessengersAll.Count)
        {
            CroossSceneData.Clear();
            for (int i = 0; i < _pessengersAll.Count; i++)
            {
                CroossSceneData.AddData(new Data(i, (AirportNew.AirportEnums.ColorsEnum)i));
            }
        }

        List<Data> listData = CroossSceneData.GetData();
        _pessengersNeed = new List<MyPassangerFeed>();
        foreach (Data item in listData)
        {
            // For each entry, picks the last passenger of the entry's type and the last chair with
            // the entry's id. It then colours the chair and seats the passenger there.
            MyPassangerFeed pessanger = _pessengersAll.Last(pas => pas.GetPassangerType() == item.passanger);
            _pessengersNeed.Add(pessanger);
            MyChair chair = _chairs.Last(ch => ch.id == item. id);
            chair.SetColor(item.color);
            pessanger.SetChair(chair);
            pessanger.SetLayer();
            pessanger.SetParent();
        }
        
    }

    private void ActiveFoods(bool enabled)
    {
        foreach (MyFood food in _foods)
        {
            food.ActiveCollider(enabled);
        }
    }

    void OnDestroy()
    {
        // Cross-scene data is reset only when the next scene is Map, which Test sets.
        // LoadNextLevel sets HarmfulClient, so the data is kept on that path.
        if (_nextScene == Scenes.Map)
        {
            CroossSceneData.SetNewData();
        }
    }
}

/// <summary>
/// A clickable item tagged with a Food type, which CheckTypeFood compares against the passenger's
/// wish.
/// </summary>
public class MyFood : ItemBase
{
    public Food type;
}
