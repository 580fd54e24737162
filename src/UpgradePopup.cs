using UnityEngine;
using DG.Tweening;

/// <summary>
/// Controlling popup
/// </summary>
public class UpgradePopup : MonoBehaviour
{
}
