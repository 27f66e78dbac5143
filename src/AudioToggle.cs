/*
 * Binds a toggle to music, sound or vibration in GameSettings with inverted sense, so the toggle
 * is on when the setting is off.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioToggle : ToggleButton
{
	public enum Toggles
	{
		Music,
		Sounds,
		Vibro
	}

	public Toggles ToggleType;
	private bool active;

	protected override void Awake()
	{
		base.Awake();

		// The music toggle hides its own object, so only the sound and vibration toggles stay
		// visible.
		if (ToggleType == Toggles.Music)
		{
			gameObject.SetActive(false);
			return;
		}
	}

	private void OnEnable()
	{
		SetValues();
	}

	private void SetValues()
	{
		// active stays false while SetToggle applies the stored value, so any OnValueChanged that
		// this raises does not write back to GameSettings.
		active = false;
		bool v = false;
		switch (ToggleType)
		{
			case Toggles.Music:
				v = !GameSettings.IsMusicEnabled();
				break;
			case Toggles.Sounds:
				v = !GameSettings.IsSoundsEnabled();
				break;
			case Toggles.Vibro:
				v = !GameSettings.IsVibroEnabled();
				break;
		}
		SetToggle(v);
		active = true;
	}

	protected override void OnValueChanged(bool param)
	{
		if (active)
		{
			switch (ToggleType)
			{
				case Toggles.Music:
					GameSettings.EnableMusic(!param);
					break;
				case Toggles.Sounds:
					GameSettings.EnableSounds(!param);
					break;
				case Toggles.Vibro:
					GameSettings.EnableVibro(!param);
					break;
			}
		}
	}


}
