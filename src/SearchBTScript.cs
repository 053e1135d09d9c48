/*
 * Declares an empty MonoBehaviour component, which adds no behaviour when attached to a
 * GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SearchBTScript : MonoBehaviour {
}
