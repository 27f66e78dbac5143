/*
 * Tappable item base whose shaking flag is toggled by a per-item event, subscribed on Awake and
 * dropped on destroy.
 */
using System.Text;
using UnityEngine;

public abstract class ATap1 : AUIInteactiveObj1
{
    protected StringBuilder nameOfEvent;
    protected bool isShaking;

    public bool IsOnTap { get; private set; }

    protected override void Awake()
    {
        base.Awake();
        nameOfEvent = new StringBuilder("Set");
        // AppendLine ends each part with a line break, so senders must build the key the same way.
        nameOfEvent.AppendLine(Name);
        nameOfEvent.AppendLine("Shaking");
        EventsManager1.Instance.StartListening(nameOfEvent.ToString(), SetIsShaking);
    }

    public void SetIsShaking() => isShaking = !isShaking;

    protected void OnDestroy()
    {
        EventsManager1.Instance.StopListening(nameOfEvent.ToString(), SetIsShaking);
    }
}
