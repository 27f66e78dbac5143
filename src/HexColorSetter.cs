/*
 * Colours a character's mouth sprite. Awake picks the mouth renderer and colour from this
 * GameObject's name, and Update writes that colour every frame, so any other colour change on that
 * renderer lasts one frame at most. The static HexToColor also builds colours for the payment
 * panels.
 */
using UnityEngine;
using System.Globalization;

public class HexColorSetter : MonoBehaviour {
	private SpriteRenderer spr;
	private Color col;
	public GameObject Mouth;

	void Awake() {
		LogicOfInit();
	}

	void Update() {
		spr.color = col;
	}

	private void LogicOfInit() {
		GameObject mouth;

		// Names other than these five leave spr and col unset; Peppa's mouth comes from the
		// serialized Mouth field, the rest are found by name or tag.
		if(gameObject.name == "rack") {
			mouth = GameObject.Find("mouth 1");
			spr = mouth.GetComponent<SpriteRenderer>();
			col = HexColorSetter.HexToColor("686666");
		}

		if(gameObject.name == "HippoMama") {
			mouth = GameObject.FindGameObjectWithTag("mouthM");
			spr = mouth.GetComponent<SpriteRenderer>();
			col = HexColorSetter.HexToColor("80B4D3FF");
		}
		
		if(gameObject.name == "HippoPapa") {
			mouth = GameObject.FindGameObjectWithTag("mouthP");
			spr = mouth.GetComponent<SpriteRenderer>();
			col = HexColorSetter.HexToColor("80B4D3FF");
		}
		if(gameObject.name == "Peppa") {
			spr = Mouth.GetComponent<SpriteRenderer>();
			col = HexColorSetter.HexToColor("DC79B6FF");
		}
		if(gameObject.name == "George") {
			mouth = GameObject.FindGameObjectWithTag("mouthG");
			spr = mouth.GetComponent<SpriteRenderer>();
			col = HexColorSetter.HexToColor("DC79B6FF");
		}
	}

	///Готовим переменную для статуса прозрачности
    private static byte _a = 255;

    /// <summary>
    /// Reads the first six hex digits as red, green and blue and ignores the rest, always using _a
    /// as alpha, e.g. "#1A2B3C" gives 26, 43, 60, 255. Fewer than six digits throws
    /// ArgumentOutOfRangeException; non-hex digits throw FormatException.
    /// </summary>
    public static Color HexToColor(string hex)
    {
        //Удаляем решетку, если она есть
        hex = hex.Replace("0x", string.Empty);
        hex = hex.Replace("#", string.Empty);

        //Получаем числовые значения красного, зеленого и синего цветов
        byte r = byte.Parse(hex.Substring(0,2), NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2,2), NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4,2), NumberStyles.HexNumber);
        
        
        //Возвращаем цвет
        return new Color32(r, g, b, _a);
    }
}
