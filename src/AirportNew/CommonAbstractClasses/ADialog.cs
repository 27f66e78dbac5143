using AirportNew.CommonInterfaces;
using AirportNew.PrimitiveTypesInWrappers.Airport;
using AirportNew.SoundManager;

namespace AirportNew.CommonAbstractClasses
{
    /// <summary>
    /// A dialog is a chain of phrases: each link plays a phrase and returns the time to wait
    /// before the next one. Subclasses fill the chain in their own constructors.
    /// </summary>
    public abstract class ADialog : AChainOfFunctions, IDialog
    {
        protected ISoundManager _soundManager;
        protected Offset _offset;
        protected float _time;

        public ADialog(ISoundManager soundManager)
        {
            _soundManager = soundManager;
            _offset = new Offset();
        }

        protected abstract void FillListOfDialogs();

        public virtual void SetDialogToInitialState()
        {
            _countOfElements.SetCounterToZerro();
        }

        public float GetTimeOfDialog()
        {
            return _time;
        }
    }
}
