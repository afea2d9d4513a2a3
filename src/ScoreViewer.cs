/*
 * Declares a MonoBehaviour with no members, so attaching it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using renvalix.api;

public class ScoreViewer : MonoBehaviour
{
}
