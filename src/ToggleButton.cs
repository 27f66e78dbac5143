/*
 * Base of the settings toggles: on Awake it takes its Toggle and passes each change of it to
 * OnValueChanged; SetToggle sets the shown state.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class ToggleButton : MonoBehaviour
{
	protected Toggle toggle;

	protected virtual void Awake()
	{
		toggle = GetComponent<Toggle>();
		toggle.onValueChanged.AddListener(OnValueChanged);
	}

	protected abstract void OnValueChanged(bool param);

	public void SetToggle(bool value)
	{
		toggle.isOn = value;
	}
}
