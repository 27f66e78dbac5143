// Stand-in for the player's finger (not Unity API): the test/host driver that taps and drags. It raises the
// EventSystems handlers as Unity's input module does, sends OnMouse* to the topmost 2D collider at a world
// point, and sets the Input pointer state across frames so Input.GetMouseButtonDown/Up are seen.
using System;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Pointer
    {
        // Click on a GameObject: enter, down (one frame), click, exit (next frame).
        public static void Click(GameObject go)
        {
            var e = new PointerEventData { position = ScreenOf(go, go.transform.position) };
            Engine.SetPointer(e.position, true);
            Send<IPointerEnterHandler>(go, h => h.OnPointerEnter(e));
            Send<IPointerDownHandler>(go, h => h.OnPointerDown(e));
            Engine.Frame();
            Engine.SetPointer(e.position, false);
            Send<IPointerClickHandler>(go, h => h.OnPointerClick(e));
            Send<IPointerExitHandler>(go, h => h.OnPointerExit(e));
            Engine.Frame();
        }

        public static void Drag(GameObject from, GameObject dropTarget) => Drag(from, dropTarget.transform.position, dropTarget);
        // With no drop target given, the drop goes to the topmost 2D collider (outside `from`) at the end point.
        public static void Drag(GameObject from, Vector3 toWorld, GameObject dropTarget = null, int steps = 5)
        {
            Vector2 a = ScreenOf(from, from.transform.position), b = ScreenOf(from, toWorld);
            var e = new PointerEventData { position = a };
            Engine.SetPointer(a, true);
            Send<IPointerDownHandler>(from, h => h.OnPointerDown(e));
            Engine.Frame();
            e.pointerDrag = Handler<IDragHandler>(from) ?? from;
            Send<IBeginDragHandler>(e.pointerDrag, h => h.OnBeginDrag(e));
            for (int i = 1; i <= steps; i++)
            {
                e.position = Vector2.Lerp(a, b, (float)i / steps);
                Engine.SetPointer(e.position, true);
                Send<IDragHandler>(e.pointerDrag, h => h.OnDrag(e));
                Engine.Frame();
            }
            Engine.SetPointer(b, false);
            dropTarget ??= Physics2D.OverlapPointAll(toWorld).Select(c => c.gameObject)
                .FirstOrDefault(g => !g.transform.IsChildOf(from.transform));
            if (dropTarget != null) Send<IDropHandler>(dropTarget, h => h.OnDrop(e));
            Send<IEndDragHandler>(e.pointerDrag, h => h.OnEndDrag(e));
            Engine.Frame();
        }

        // Tap at a world point: OnMouseDown (one frame), then OnMouseUp and OnMouseUpAsButton on the topmost collider.
        public static void TapWorld(Vector2 worldPoint)
        {
            var s = ScreenOf(null, worldPoint);
            var hit = Physics2D.OverlapPoint(worldPoint);
            Engine.SetPointer(s, true);
            if (hit) hit.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
            Engine.Frame();
            Engine.SetPointer(s, false);
            if (hit) hit.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
            if (hit && Physics2D.OverlapPoint(worldPoint) == hit) hit.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
            Engine.Frame();
        }

        // UI objects (RectTransform) already sit in screen pixels; world objects go through the main camera.
        static Vector3 ScreenOf(GameObject go, Vector3 world) =>
            go != null && go.transform is RectTransform || Camera.main == null ? world : Camera.main.WorldToScreenPoint(world);

        static GameObject Handler<T>(GameObject go)
        {
            for (var t = go.transform; t != null; t = t.parent)
                if (Handlers<T>(t.gameObject).Any()) return t.gameObject;
            return null;
        }
        static T[] Handlers<T>(GameObject go) => go.GetComponents<Component>()
            .Where(c => c is T && (c is Behaviour b ? b.isActiveAndEnabled : c.gameObject.activeInHierarchy)).Cast<T>().ToArray();

        // Like ExecuteEvents.ExecuteHierarchy: the first object from go upwards with a live handler gets the event.
        static void Send<T>(GameObject go, Action<T> call)
        {
            var target = Handler<T>(go);
            if (target != null) foreach (var h in Handlers<T>(target)) call(h);
        }
    }
}
