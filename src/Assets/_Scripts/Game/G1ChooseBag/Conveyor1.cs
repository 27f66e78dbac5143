/*
 * The belt: a bag let go over its BoxCollider is put on it, and a bag taken from it and let go
 * elsewhere goes back to its place (AddItem; any other drop is refused and the bag goes back to
 * where it was picked up), ConveyorGo carries the tape and the bags on it away, and ConveyorStop
 * puts them back and raises OnStopConveyor.
 */
using System.Collections;
using System.Collections.Generic;
using Assets._Scripts.All;
using UnityEngine;

namespace Assets._Scripts.Game.G1ChooseBag
{
    public class Conveyor1 : MonoBehaviour
    {
        public Transform Tape;
        public float Speed = 5;

        public event OnClick OnStopConveyor;

        protected List<Item1> _items;
        private Vector3 _tapeStartPos;
        private bool _isMoving;

        public IEnumerable<Item1> Items { get { return _items; } }

        protected virtual void Awake()
        {
            _items = new List<Item1>();
            if (Tape != null) _tapeStartPos = Tape.position;
        }

        public bool AddItem(Item1 item)
        {
            var box = GetComponent<BoxCollider>();
            var local = transform.InverseTransformPoint(item.transform.position);
            bool over = box != null && Mathf.Abs(local.x) <= box.size.x / 2 && Mathf.Abs(local.y) <= box.size.y / 2;
            if (_isMoving || item.IsOnConveyor == over) return false;

            item.IsOnConveyor = over;
            if (over) _items.Add(item);
            else
            {
                _items.Remove(item);
                item.GoTo(item.PosInBug);
            }
            return true;
        }

        public void ConveyorGo()
        {
            if (_isMoving) return;
            _isMoving = true;
            StartCoroutine(_ConveyorGo());
        }

        protected virtual IEnumerator _ConveyorGo()
        {
            float distance = 0;
            float way = -Camera.main.ScreenToWorldPoint(Vector3.zero).x * 2;
            while (distance < way)
            {
                var step = Speed * Time.deltaTime;
                distance += step;
                Tape.position += Vector3.right * step;
                foreach (var item in _items) item.transform.position += Vector3.right * step;
                yield return null;
            }
            ConveyorStop();
        }

        public void RevetPos()
        {
            Tape.position = _tapeStartPos;
            foreach (var item in _items)
            {
                item.transform.position = item.PosInBug;
                item.IsOnConveyor = false;
            }
        }

        public void ConveyorStop()
        {
            RevetPos();
            _items.Clear();
            _isMoving = false;
            if (OnStopConveyor != null)
                OnStopConveyor();
        }
    }
}
