/*
 * Serves as a central registry, reached through the static instance, that at Awake collects every
 * active EntityPlayer and Entity, sorts the entities into head, body, leg and hand lists, and
 * gives each player one item per part. Sort must run before SetWantedEntities because it builds
 * the shuffled index arrays that RandomOne walks. The cloud methods manage one displayed copy of
 * an item: CloudSetWantedEntity replaces it, CloudTimeToShowEntity reveals it, and CloudHide only
 * plays the closing animation.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class EntityController : MonoBehaviour
{

    public static EntityController instance;

    /// <summary>
    /// Shuffled index permutations rebuilt in Sort; each must be as long as its list, since
    /// RandomOne indexes it once per list element.
    /// </summary>
    public int[] mas_rand_mas_head;
    public int[] mas_rand_mas_body;
    public int[] mas_rand_mas_leg;
    public int[] mas_rand_mas_hand;

    private List<Entity> list_allEntities = new List<Entity>();
    public List<EntityPlayer> list_players = new List<EntityPlayer>();

    public List<Entity> mas_head = new List<Entity>();
    public List<Entity> mas_body = new List<Entity>();
    public List<Entity> mas_leg = new List<Entity>();
    public List<Entity> mas_hand = new List<Entity>();

    public GameObject goCloud;
    private Animator animCloud;

    private Transform gocloud_base, CloudEntityPos;

    private GameObject currentCloudEntity;

    private void Awake()
    {
        gocloud_base = Helpers.Find("cloud_base", typeof(Transform)) as Transform;
        animCloud = Helpers.Find("cloud1_ctrlr_", typeof(Animator)) as Animator;
        CloudEntityPos = Helpers.Find("CloudEntityPos", typeof(Transform)) as Transform;

        instance = this;
        // FindObjectsOfType returns only active objects, and the order here decides which player
        // picks first in SetWantedEntities.
        foreach (var c in FindObjectsOfType<EntityPlayer>())
        {
            list_players.Add(c);
        }
        foreach (var c in FindObjectsOfType<Entity>())
        {
            list_allEntities.Add(c);
        }

        Sort();
        SetWantedEntities();
    }

    private void SetWantedEntities()
    {
        foreach (var c in list_players)
        {
            c.AddWantedEntedEntity(RandomOne(mas_body, c, mas_rand_mas_body));
            c.AddWantedEntedEntity(RandomOne(mas_hand, c, mas_rand_mas_hand));
            c.AddWantedEntedEntity(RandomOne(mas_head, c, mas_rand_mas_head));
            c.AddWantedEntedEntity(RandomOne(mas_leg, c, mas_rand_mas_leg));
        }
    }

    /// <summary>
    /// Walks the list in shuffled order and takes the first item that is unreserved and allowed for
    /// the player's type, reserving it so later players cannot get it. With three bodies and
    /// permutation [2,0,1], index 2 is tried first, then 0, then 1. Returns null when nothing fits,
    /// and that null is still passed to AddWantedEntedEntity.
    /// </summary>
    private Entity RandomOne(List<Entity> _mas, EntityPlayer _EntityPlayer, int[] _mas_RandomNumbers)
    {
        for (int i = 0; i < _mas.Count; i++)
        {
            if (!_mas[_mas_RandomNumbers[i]].reserved && CompareGender(_mas[_mas_RandomNumbers[i]], _EntityPlayer))
            {
                _mas[_mas_RandomNumbers[i]].reserved = true;
                return _mas[_mas_RandomNumbers[i]];
            }
        }
        Debug.Log("NO ONE RANDOM THING FOUND");
        return null;
    }

    private bool CompareGender(Entity _Entity, EntityPlayer _EntityPlayer)
    {
        PlayerType pType = _EntityPlayer.GetComponent<PlayerController>().playerType;
        switch (pType)
        {
            case PlayerType.pEpa:
                return _Entity.forPepa ? true : false;
            case PlayerType.george:
                return _Entity.forGeorge ? true : false;
            case PlayerType.mama:
                return _Entity.forMama ? true : false;
            case PlayerType.pApa:
                return _Entity.forPApa ? true : false;
            case PlayerType.other:
                return false;
            default:
                return false;
        }
    }

    /// <summary>
    /// Ordering by random keys shuffles 0..max-1: max 3 might give [1,2,0], and max 0 gives an
    /// empty array.
    /// </summary>
    private int[] RandomRawEntity(int max)
    {
        System.Random r = new System.Random();
        int[] rez;
        return rez = Enumerable.Range(0, max).OrderBy(n => r.Next()).ToArray();
    }

    private void Sort()
    {
        foreach (var c in list_allEntities)
        {
            switch (c.currentPart)
            {
                case EntityPart.Head:
                    mas_head.Add(c);
                    break;
                case EntityPart.Body:
                    mas_body.Add(c);
                    break;
                case EntityPart.Leg:
                    mas_leg.Add(c);
                    break;
                case EntityPart.Hand:
                    mas_hand.Add(c);
                    break;
                default:
                    break;
            }
        }

        mas_rand_mas_head = RandomRawEntity(mas_head.Count);
        mas_rand_mas_body = RandomRawEntity(mas_body.Count);
        mas_rand_mas_leg = RandomRawEntity(mas_leg.Count);
        mas_rand_mas_hand = RandomRawEntity(mas_hand.Count);
    }

    public void CloudSetWantedEntity(GameObject _goEntityResource, float _scaleFactor)
    {
        // Only one cloud copy exists at a time; the previous one is destroyed before the new one
        // is made.
        if (currentCloudEntity)
        {
            Destroy(currentCloudEntity);
        }
        currentCloudEntity = Instantiate(_goEntityResource, CloudEntityPos.position, Quaternion.identity) as GameObject;
        // Checked before goCloud is activated below, so when the cloud was hidden the copy stays
        // hidden until CloudTimeToShowEntity.
        if (!goCloud.activeInHierarchy)
        {
            currentCloudEntity.SetActive(false);
        }
        currentCloudEntity.GetComponent<BoxCollider2D>().enabled = false;
        // Parenting comes before the local values are set, so scale, offset and angle are relative
        // to CloudEntityPos.
        currentCloudEntity.transform.parent = CloudEntityPos;
        currentCloudEntity.transform.localScale = new Vector3(_scaleFactor, _scaleFactor, _scaleFactor);
        currentCloudEntity.transform.localPosition = currentCloudEntity.GetComponent<Entity>().deltaPosCloud;
        currentCloudEntity.transform.localRotation = Quaternion.Euler(0f, 0f, currentCloudEntity.GetComponent<Entity>().angleRotationCloud);

        StaticParams.SetLayer(currentCloudEntity.transform, "Default");
        StaticParams.SetOrderInLayer(currentCloudEntity.transform, 1);
        goCloud.SetActive(true);
    }

    /// <summary>
    /// Requires an earlier CloudSetWantedEntity call.
    /// </summary>
    public void CloudTimeToShowEntity()
    {
        currentCloudEntity.SetActive(true);
    }

    public void CloudHide()
    {
        animCloud.Play("cloud_finish");
    }
}
