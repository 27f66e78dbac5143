/*
 * Base for the clickable inspection panels: Awake caches this object's Collider2D, which
 * subclasses switch on and off, and holds the blocked or unblocked status they share.
 */
using UnityEngine;

namespace AirportNew.GamesInsidePlane.PreflightInspection.GeneralView {
	public class PI_GV_ABasePanel : MonoBehaviour {

		protected Collider2D _collider;
		protected PI_GV_PanelStatusEnum _panelStatus;

		protected virtual void Awake() {
			InitVariables();
		}
		protected virtual void Start() {
			AssertVariables();
		}
		private void AssertVariables() {
			
		}
		private void InitVariables() {
			_collider = GetComponent<Collider2D>();
		}
	}
}
