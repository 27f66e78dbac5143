/*
 * Base MonoBehaviour for clickable panels: Awake creates the actions-enum container and caches
 * this object's Collider2D, then Start calls the assertion hook, so subclasses must call
 * base.Awake before touching _collider.
 */
using UnityEngine;

namespace AirportNew.GamesInsidePlane.PreflightInspection
{
	public class PI_ABasePanel : MonoBehaviour
	{
		[Header("CLICKS")] 
		[SerializeField] protected int _maxClickCount;

		protected PI_PanelStatusEnum _panelStatus;
		protected Collider2D _collider;
		protected PI_ActionsEnumContainer _actionsEnumContainer;
		protected PI_Intermediary _intermediary;
		
		protected virtual void Awake()
		{
			InitVariables();
		}

		protected virtual void Start()
		{
			AssertVariables();
		}

		protected void AssertVariables()
		{
		
		}

		private void InitVariables()
		{
			_actionsEnumContainer = new PI_ActionsEnumContainer();
			_collider = GetComponent<Collider2D>();
		}
	}
}
