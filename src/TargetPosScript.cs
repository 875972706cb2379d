/*
 * Attaches a public integer, targetNum, to its game object.
 */
using UnityEngine;

public class TargetPosScript : MonoBehaviour
{

    public int targetNum;

}
