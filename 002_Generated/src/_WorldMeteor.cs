/*
 * Holds meteor and building objects assigned in the inspector.
 */
using UnityEngine;
using DG.Tweening;

public class _WorldMeteor : MonoBehaviour
{
    [SerializeField]
    public GameObject[] _meteorList;

    [SerializeField]
    public GameObject[] _buildingList;
}
