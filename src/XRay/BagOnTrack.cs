/*
 * Component that stores a BagOnTrackRealization; SetRandomIndexes forwards to it, so the
 * realization must be set first or the call throws NullReferenceException.
 */
using System;
using UnityEngine;

namespace XRay
{
    [Serializable]
    public class BagOnTrack : MonoBehaviour
    {
        #region Script Parameters
        private BagOnTrackRealization bagOnTrackRealization;

        #endregion

        public void SetBagOnTrackRealization(BagOnTrackRealization bagOnTrackRealization) =>
            this.bagOnTrackRealization = bagOnTrackRealization;

        public BagOnTrackRealization GetBagOnTrackRealization() => this.bagOnTrackRealization;

        public void SetRandomIndexes() => bagOnTrackRealization.SetRandomIndexes();
    }
}
