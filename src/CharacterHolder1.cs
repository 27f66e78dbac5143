/*
 * Scene singleton holding a characters list; GetInstance returns null before Awake or after
 * destruction.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterHolder1 : MonoBehaviour
{
  public List<Character1> characters;

  private static CharacterHolder1 instance;

  public static CharacterHolder1 GetInstance() => instance;

  private void Awake() => instance = this;

  private void OnDestroy() => instance = null;
}
