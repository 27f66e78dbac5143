/*
 * Static toolbox for the scenes: tap detection by 2D raycast, coroutines that ease position,
 * rotation, scale and sprite alpha each frame, sorting helpers, and phrase playback through
 * PlayerController. The coroutines run only when a MonoBehaviour starts them; most stop once the
 * value is close to its target, while one Scale overload never stops. Photo saves progress to
 * PlayerPrefs, shows the fullscreen ad and returns to MainMenu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// Класс, который содержит глобальные настройки игры, а также статические методы, которые можно 
/// вызывать из других сцен
/// </summary>
public class StaticParams : MonoBehaviour
{
	public static bool isSound = true;
	public static bool isMusic = true;

	public static float lastInterstitalShowTime;

	/// <summary>
	/// Метод обработки касания по определённому объекту
	/// </summary>
	/// <returns><c>true</c>, if method was inputed, <c>false</c> otherwise.</returns>
	/// <param name="_nameForCompare">Name for compare.</param>
	public static bool InputMethod(string _nameForCompare)
	{
		if (Input.GetMouseButtonDown(0)) 
		{
			// A zero-length ray cast from the tapped world point returns the collider under it;
			// the match is by GameObject name, and Camera.main must exist.
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
			if ((hit.collider != null) && (hit.collider.name == _nameForCompare)) 
			{
				return true;
			}
		}
		return false;
	}
	public static Transform InputMethod()
	{
		if (Input.GetMouseButtonDown(0)) 
		{
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
			if (hit.collider != null) 
			{
				return hit.collider.transform;
			}
		}
		return null;
	}


	/// <summary>
	/// Метод, проверяющий, воспроизводится ли анимация
	/// </summary>
	/// <returns><c>true</c>, if this anim playing was chekced, <c>false</c> otherwise.</returns>
	/// <param name="_animator">Animator.</param>
	/// <param name="_animationName">Animation name.</param>
	public static bool CkeckIsThisAnimPlaying(Animator _animator, string _animationName)
	{
		return _animator.GetCurrentAnimatorStateInfo(0).IsName(_animationName);
	}

	/// <summary>
	/// Метод, который проигрывает фразу на протяжении всей её длины
	/// </summary>
	/// <returns>The say.</returns>
	/// <param name="_pepa">Pepa.</param>
	/// <param name="_phrase">Phrase.</param>
	public static IEnumerator Say(PlayerController _pepa, string _phrase)
	{
		// StopAll empties the sound queue so the phrase starts at once, then the coroutine waits
		// frame by frame as long as TalkDelayed keeps returning true.
		SoundEffectsController.StopAll();
		while (_pepa.TalkDelayed(_phrase) == true) 
		{
			yield return new WaitForEndOfFrame();
		}
	}

	public static IEnumerator Say(PlayerController _pepa, string[] _phrase, bool strongName)
	{
		SoundEffectsController.StopAll();
		while (_pepa.TalkDelayed_RandomPhrase(_phrase, strongName) == true) 
		{
			yield return new WaitForEndOfFrame();
		}
	}

	public static IEnumerator Say(PlayerController _pepa, string _phrase, bool strongName)
	{
		SoundEffectsController.StopAll();
		while (_pepa.TalkDelayed(_phrase, strongName) == true) 
		{
			yield return new WaitForEndOfFrame();
		}
	}

	public static IEnumerator MoveToCorrectPlace(Transform _from, Transform _to)
	{
		do 
		{
			// Each frame covers a fraction of the remaining gap, which gives an ease-out: at 60
			// fps the factor is about 0.083, or roughly 8% per frame. Assigning the Vector2 result
			// sets z to 0.
			_from.position = Vector2.Lerp (_from.position, _to.position, Time.deltaTime * 5);

			
			yield return new WaitForEndOfFrame ();
			
		} while(Vector2.Distance(_from.position, _to.position) > 0.005f);
	}

	public static IEnumerator MoveToCorrectPlace(Transform _from, Transform _to, float _speed)
	{
		do 
		{
			_from.position = Vector2.Lerp (_from.position, _to.position, Time.deltaTime * _speed);


			yield return new WaitForEndOfFrame ();

		} while(Vector2.Distance(_from.position, _to.position) > 0.005f);
	}

	public static IEnumerator MoveBack(Transform _objectToMove)
	{
		// placed is cleared at once, and busyBack stays true until the object is within 0.05 of
		// defaultPosition, after which its sortingOrder is set to 1.
		_objectToMove.GetComponent<DragGame_Child>().placed = false;
		_objectToMove.GetComponent<DragGame_Child>().busyBack = true;
		do 
		{
			_objectToMove.position = Vector2.Lerp(_objectToMove.position, _objectToMove.GetComponent<DragGame_Child>().defaultPosition, (Time.deltaTime * 5));
			yield return new WaitForEndOfFrame();
		} 
		while(Vector2.Distance(_objectToMove.position, _objectToMove.GetComponent<DragGame_Child>().defaultPosition) > 0.05f);
		_objectToMove.GetComponent<DragGame_Child>().busyBack = false;
		_objectToMove.GetComponent<SpriteRenderer>().sortingOrder = 1;
	}

	/// <summary>
	/// Плавный поворот из точки a в b
	/// </summary>
	/// <returns>The rotate.</returns>
	/// <param name="_from">From.</param>
	/// <param name="_to">To.</param>
	public static IEnumerator Rotate(Transform _from, Transform _to)
	{
		do
		{
			// With deltaTime alone as the blend factor, about 1/60 of the remaining angle is
			// covered per frame at 60 fps; the loop ends when Unity's tolerant quaternion equality
			// reports a match.
			_from.rotation = Quaternion.Lerp(_from.rotation, _to.rotation, Time.deltaTime);
			yield return new WaitForEndOfFrame();
		}while (_from.rotation != _to.rotation);
	}


	/// <summary>
	/// Плавное смасштабирование по принципу за показателем localScale
	/// </summary>
	/// <returns>The scale.</returns>
	/// <param name="_from">From.</param>
	/// <param name="_to">To.</param>
	public static IEnumerator Scale(Transform _from, Transform _to)
	{
		// There is no exit, so the caller must stop this coroutine with StopCoroutine; it keeps
		// following _to.localScale even if that value changes.
		while (true)
		{
			_from.localScale = Vector3.Lerp(_from.localScale, _to.localScale, Time.deltaTime);
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Плавное смасштабирование по принципу позиции x.localScale и матхфом
	/// </summary>
	/// <returns>The scale.</returns>
	/// <param name="_from">From.</param>
	/// <param name="_to">To.</param>
	public static IEnumerator Scale(Transform _from, Vector3 _to)
	{
		Vector3 paupa;
		do
		{
			_from.localScale = Vector3.Lerp(_from.localScale, _to, Time.deltaTime * 4);
			yield return new WaitForEndOfFrame();
			// Only x decides when the loop ends, and Mathf.Approximately needs a near-exact match;
			// y and z are not checked.
			paupa = _from.localScale;
		}while (!Mathf.Approximately(paupa.x, _to.x));
	}

	public static IEnumerator Scale(Transform _from, Vector3 _to, float _speed)
	{
		Vector3 paupa;
		float prevX;
		float step;
		do
		{
			prevX = _from.localScale.x;
			step = Time.deltaTime * _speed;
			_from.localScale = Vector3.Lerp(_from.localScale, _to, step);
			yield return new WaitForEndOfFrame();
			paupa = _from.localScale;
		}while (!Mathf.Approximately(paupa.x, _to.x) && !(step > 0f && paupa.x == prevX));
	}

	public static void SetLayer(string _ObjName, string _LayerName)
	{
		// GameObject.Find sees only active objects, so Helpers.Find is tried next to reach
		// inactive ones; inactive children are included as well.
		GameObject g = GameObject.Find(_ObjName);
		if (!g)
		{
			g = Helpers.Find(_ObjName);
		}

		if (g)
		{
			SpriteRenderer[] childs = g.GetComponentsInChildren<SpriteRenderer>(true);
			foreach (var ch in childs)
			{
				ch.sortingLayerName = _LayerName;
			}
		}
	}

	public static void SetLayer(Transform _Obj, string _LayerName)
	{

		if (_Obj)
		{
			SpriteRenderer[] childs = _Obj.GetComponentsInChildren<SpriteRenderer>(true);
			foreach (var ch in childs)
			{
				ch.sortingLayerName = _LayerName;
			}
		}
	}

	public static void SetOrderInLayer(string _ObjName, int _sortingorder)
	{
		GameObject g = GameObject.Find(_ObjName);
		if (!g)
		{
			g = Helpers.Find(_ObjName);
		}
		if (g)
		{
			SpriteRenderer[] childs = g.GetComponentsInChildren<SpriteRenderer>(true);
			foreach (var ch in childs)
			{
				// This adds to each renderer's current order instead of setting it: a child at
				// order 2 with _sortingorder 3 ends at 5.
				ch.sortingOrder = ch.sortingOrder + _sortingorder;
			}
		}
	}

	public static void SetOrderInLayer(Transform _Obj, int _sortingorder)
	{
		if (_Obj)
		{
			SpriteRenderer[] childs = _Obj.GetComponentsInChildren<SpriteRenderer>(true);
			foreach (var ch in childs)
			{
				ch.sortingOrder = ch.sortingOrder + _sortingorder;
			}
		}
	}

	///Coroutine to lerp a single sprite object.
	///FadeIn/FadeOut a gameobject.
	//Example: to fade out a gameobject called 'ImageGO', call this coroutine 
	//from another function like this: StartCoroutine(LerpColor(ImageGO,0));
	public static IEnumerator LerpColor(GameObject _go, int _colorTarget_a)
	{
		// Needs at least one SpriteRenderer on _go or its active children, and the first one's
		// alpha is the start value for all of them. MoveTowards steps by deltaTime, so a fade from
		// 1 to 0 takes about one second.
		SpriteRenderer[] sprites = _go.GetComponentsInChildren<SpriteRenderer>();
		float _a = sprites[0].color.a;
		do 
		{
			_a = Mathf.MoveTowards(_a, _colorTarget_a, Time.deltaTime);
			foreach (var sr in sprites)
			{
				sr.color = new Color(sr.color.r, sr.color.g, sr.color.b, _a);
			}
			
			yield return new WaitForEndOfFrame();
			
		} while (_a != _colorTarget_a);
	}
	
	public static int[] GenerateRandomMas(int _max)
	{
		System.Random rnd = new System.Random ();
		// Sorting 0.._max-1 by random keys gives a shuffled permutation, e.g. _max 4 might yield
		// {2, 0, 3, 1}.
		return Enumerable.Range (0, _max).OrderBy (n => rnd.Next ()).ToArray ();
	}

	public static IEnumerator Photo(string _currentSceneName, string _nextScene)
	{
		// Helpers.Find locates Foto even while it is inactive; it is then activated so its
		// animation can play.
		GameObject photo = Helpers.Find("Foto");
		photo.SetActive(true);
		photo.GetComponent<Animator>().Play("Foto");
		
		// Stores 1 under the next scene's name and under the current scene's name plus "_passed".
		PlayerPrefs.SetInt(_nextScene, 1);
		PlayerPrefs.SetInt(_currentSceneName + "_passed", 1);
		
		yield return new WaitForSeconds(1);
		
		
		ManagerGoogle.Instance.ShowFullscreenBanner(false, false);
		Application.LoadLevel("MainMenu");
	}
}
