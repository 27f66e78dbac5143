/*
 * Fills the bag-choice row for a quest: the first quest.Count child items show the quest's bags,
 * the rest get random color/shape pairs not yet used, and then positions are shuffled.
 */
using System.Collections.Generic;
using System.Linq;
using Assets._Scripts.All;
using UnityEngine;

namespace Assets._Scripts.Game.G1ChooseBag
{
  public class Choser1 : MonoBehaviour
  {
    public Sprite[] BagSprites;

    /// <summary>
    /// Indexed by child order; _startPositions holds the matching positions so ResetPosition can
    /// restore them.
    /// </summary>
    private Item1[] _choserElements;
    private Vector3[] _startPositions;

    /// <summary>
    /// Color number and shape number of one bag; Remove relies on the struct's field-by-field
    /// equality to find a pair.
    /// </summary>
    private struct Tmp
    {
      public int Sn;
      public int Cn;
    }

    void Awake()
    {
      _choserElements = new Item1[transform.childCount];
      _startPositions = new Vector3[transform.childCount];

      for (int i = 0; i < transform.childCount; i++)
      {
        _choserElements[i] = transform.GetChild(i).gameObject.GetComponent<Item1>();
        _startPositions[i] = transform.GetChild(i).position;
      }
    }

    public void InitItems(Quest1 quest)
    {
      ResetPosition();
      List<Tmp> list = new List<Tmp>();

      // Pool of 20 pairs: colors 1–4 times shapes 0–4.
      for (int i = 1; i < 5; i++)
      {
        for (int j = 0; j < 5; j++)
        {
          list.Add(new Tmp { Cn = i, Sn = j });
        }
      }

      Colors color = quest.Bags[0].Color;

      for (int i = 0; i < quest.Count; i++)
      {
        _choserElements[i].Color = quest.Bags[i].Color;
        _choserElements[i].IsCorrectItem = true;
        _choserElements[i].IsOnConveyor = false;
        _choserElements[i].FormFactor = quest.Bags[i].FormFactor;

        var color_item = (int)quest.Bags[i].Color;
        // Color 0 in a quest bag means any color: a random color 1–4 is drawn until no quest bag
        // has that color with the same shape, and it is written back to the current quest.
        if (color_item == 0)
        {
          do
          {
            color_item = UnityEngine.Random.Range(1, 5);
          }
          while (quest.Bags.Count(b => (int)b.Color == color_item && b.FormFactor == quest.Bags[i].FormFactor) > 0);
        }

        CrossSettings1.Quest[GameContoller1.CurrentQuest].Bags[i].Color = (Colors)color_item;
        list.Remove(new Tmp { Cn = color_item, Sn = (int)quest.Bags[i].FormFactor });

        SpriteRenderer im = _choserElements[i].GetComponent<SpriteRenderer>();
        // Sprites are laid out five per color, e.g. color 2 with shape 3 gives index (2−1)*5+3 =
        // 8; BagSprites needs at least 20 entries.
        im.sprite = BagSprites[(color_item - 1) * 5 + (int)quest.Bags[i].FormFactor];
      }

      for (int i = quest.Count; i < _choserElements.Length; i++)
      {
        // Needs at least as many pairs left in the pool as there are items beyond quest.Count.
        var item = list[UnityEngine.Random.Range(0, list.Count)];
        list.Remove(item);

        var choser_Element = _choserElements[i];
        choser_Element.Color = (Colors)item.Cn;
        // A filler counts as correct if some quest bag with color 0 has its shape, or if the first
        // bag's color matches it or is 0.
        choser_Element.IsCorrectItem = quest.Bags.Count(b => (int)b.Color == 0 && (int)b.FormFactor == item.Sn) == 0 ? false : true;
        choser_Element.IsOnConveyor = false;

        choser_Element.FormFactor = (FormFactor)item.Sn;
        SpriteRenderer im = _choserElements[i].GetComponent<SpriteRenderer>();
        im.sprite = BagSprites[(item.Cn - 1) * 5 + item.Sn];

        if (color == choser_Element.Color || color == 0)
          choser_Element.IsCorrectItem = true;
      }

      Randomize();
    }

    public void ResetPosition()
    {
      for (int i = 0; i < _choserElements.Length; i++)
        _choserElements[i].transform.position = _startPositions[i];
    }

    void Randomize()
    {
      foreach (var item in _choserElements)
      {
        var p = item.transform.position;
        int ind = UnityEngine.Random.Range(0, _choserElements.Length);
        item.PosInBug = _choserElements[ind].transform.position;

        item.transform.position = _choserElements[ind].transform.position;
        _choserElements[ind].transform.position = p;
        _choserElements[ind].PosInBug = p;
      }
    }
  }
}
