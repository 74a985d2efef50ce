// Stand-in for NGUI's UIPanel: only its alpha, with nothing drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public float alpha = 1;
}
