/*
 * Holds data for one wearable item: which player types may take it, and per-type scale, position
 * and rotation offsets for placing it, plus offsets for showing a copy in the cloud. Start caches
 * the object and its name and, for leg parts, finds the two leg child transforms. The three Get
 * methods read the player's PlayerController type and return the matching field, with neutral
 * values for other types.
 */
using UnityEngine;

public class Entity : MonoBehaviour
{
    public bool forPepa;
    public bool forGeorge;
    public bool forMama;
    public bool forPApa;

    public EntityPart currentPart;

    /// <summary>
    /// Set by EntityController.RandomOne when it hands this item to a player, so no second player
    /// is given it.
    /// </summary>
    [HideInInspector]
    public bool reserved;
    [HideInInspector]
    public bool isWantedEntityGotten;

    public float scalePepa = 1f;
    public float scaleGeorge = 1f;
    public float scaleMama = 1f;
    public float scalePApa = 1f;
    public Vector2 delta_Pepa_BodyClothPos;
    public Vector2 delta_George_BodyClothPos;
    public Vector2 delta_Mama_BodyClothPos;
    public Vector2 delta_PApa_BodyClothPos;
    public Vector3 delta_Pepa_BodyRot;
    public Vector3 delta_George_BodyRot;
    public Vector3 delta_Mama_BodyRot;
    public Vector3 delta_PApa_BodyRot;

    [HideInInspector]
    public string entityName;
    [HideInInspector]
    public GameObject goResourceCurrentEntity;


    public float scaleForCloud = 1;
    /// <summary>
    /// deltaPosCloud and angleRotationCloud are read from the cloned copy by
    /// EntityController.CloudSetWantedEntity as its local position and z rotation under the cloud
    /// anchor.
    /// </summary>
    public Vector2 deltaPosCloud;
    public float angleRotationCloud;

    [HideInInspector]
    public Transform leg1;
    [HideInInspector]
    public Transform leg2;

    private void Start()
    {
        goResourceCurrentEntity = gameObject;
        entityName = name;

        // The search includes this object itself and only active children; if several share a
        // name, the last one found wins.
        if (currentPart == EntityPart.Leg)
        {
            foreach (var c in GetComponentsInChildren<Transform>())
            {
                if (c.name == "Leg_r")
                {
                    leg1 = c;
                }
                else if (c.name == "Leg_l")
                {
                    leg2 = c;
                }
            }
        }
    }

    public void LegOrderWorker()
    {
    }

    /// <summary>
    /// For example, a mama player gets scaleMama; other and any unlisted type get 1, meaning no
    /// scaling.
    /// </summary>
    public float GetTargetScaleKoef(EntityPlayer _EntityPlayer)
    {
        PlayerType pType = _EntityPlayer.GetComponent<PlayerController>().playerType;
        switch (pType)
        {
            case PlayerType.pEpa:
                return scalePepa;
            case PlayerType.george:
                return scaleGeorge;
            case PlayerType.mama:
                return scaleMama;
            case PlayerType.pApa:
                return scalePApa;
            case PlayerType.other:
                return 1f;
            default:
                return 1f;

        }
    }

    public Vector2 GetTargetDeltaPos(EntityPlayer _EntityPlayer)
    {
        PlayerType pType = _EntityPlayer.GetComponent<PlayerController>().playerType;
        switch (pType)
        {
            case PlayerType.pEpa:
                return delta_Pepa_BodyClothPos;
            case PlayerType.george:
                return delta_George_BodyClothPos;
            case PlayerType.mama:
                return delta_Mama_BodyClothPos;
            case PlayerType.pApa:
                return delta_PApa_BodyClothPos;
            case PlayerType.other:
                // Vector3.zero converts implicitly to a zero Vector2, so other types get no
                // offset.
                return Vector3.zero;
            default:
                return Vector3.zero;
        }
    }

    public Vector3 GetTargetDeltaRotation(EntityPlayer _EntityPlayer)
    {
        PlayerType pType = _EntityPlayer.GetComponent<PlayerController>().playerType;
        switch (pType)
        {
            case PlayerType.pEpa:
                return delta_Pepa_BodyRot;
            case PlayerType.george:
                return delta_George_BodyRot;
            case PlayerType.mama:
                return delta_Mama_BodyRot;
            case PlayerType.pApa:
                return delta_PApa_BodyRot;
            case PlayerType.other:
                // Vector2.zero converts implicitly to a zero Vector3 rotation.
                return Vector2.zero;
            default:
                return Vector2.zero;
        }
    }
}
