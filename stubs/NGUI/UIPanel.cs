// Stands in for NGUI's UIPanel: the root that draws the widgets below it.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
}
