/*
 * Animates the world map. The airplane starts at the origin point, turns toward the chosen
 * country's point and flies there at 2 units per second, dropping a red line sprite at its
 * position every second to draw the route. Arrival switches to the menu scene, and a fourth tap
 * does the same earlier through the inherited count check.
 */
using System.Collections;
using FenveFen;
using UnityEngine;

internal class WorldMapController1 : ANGSController1
{
    public ObjectsContainer1 Container;

    public Sprite RedLineSprite;

    private void Start()
    {
        // The chosen country's index selects the destination in ToList, so the list order must
        // follow that index.
        var itr = ChosenCountryAndGameModeContainer1.GetIndexNumberOfChosenCountry();
        var from = Container.From;
        var to = Container.ToList[itr];

        Container.AirPlane.position = from.position;
        LookAt(Container.AirPlane, to.position);
        // The line parent copies the airplane's rotation, so each dropped line follows the flight
        // direction.
        Container.Lines.eulerAngles = Container.AirPlane.eulerAngles;

        // This starts at once and repeats every second while the component is active.
        InvokeRepeating("AddLine", 0, 1);

        StartCoroutine(_MovingToPoint(Container.AirPlane, to.position, 2f));
    }

    private void AddLine()
    {
        var layerId = 8;

        var go = new GameObject("line", typeof(SpriteRenderer)) { layer = layerId };
        go.transform.parent = Container.Lines;

        go.transform.eulerAngles = Container.Lines.eulerAngles;
        go.GetComponent<SpriteRenderer>().sprite = RedLineSprite;
        go.transform.position = Container.AirPlane.position;
    }

    protected override void Update()
    {
        // base.Update runs only on tap frames, so count is checked right after each increment, and
        // the fourth tap triggers LoadNext.
        if (!Input.GetMouseButtonDown(0))
            return;

        count++;
        base.Update();
    }

    protected override void LoadNext()
    {
        SceneLoader.Instance.SwitchToScene(Scenes.Menu,SceneLoader.TransitionMethod.Default,-1f,0);
    }

    private IEnumerator _MovingToPoint(Transform transform, Vector3 position, float speed)
    {
        // The first test ends the loop if the Transform has been destroyed. The second ends it on
        // exact arrival, which MoveTowards reaches by clamping its last step.
        while (transform && transform.position != position)
        {
            transform.position = Vector3.MoveTowards(transform.position, position, speed * Time.deltaTime);
            yield return null;
        }

        SceneLoader.Instance.SwitchToScene(Scenes.Menu,SceneLoader.TransitionMethod.Default,-1f,0);
    }

    private Vector3 LookAt(Transform transform, Vector3 position)
    {
        var rot = Quaternion.LookRotation(
            position - transform.position,
            transform.TransformDirection(Vector3.up)
            );

        // Keeping only the z and w parts leaves a turn about the z axis, which keeps the sprite
        // flat in the 2D plane.
        transform.rotation = new Quaternion(0, 0, rot.z, rot.w);

        // A target to the right returns the x-flipped scale, and otherwise the result is zero.
        if (transform.position.x < position.x)
            return new Vector3(-1 * transform.localScale.x, transform.localScale.y);

        return Vector3.zero;
    }
}
