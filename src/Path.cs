/*
 * Holds an ordered, inspector-editable list of waypoint transforms, together with colour, loop and
 * numbering settings named for debug drawing.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path : MonoBehaviour
{
    [SerializeField]
    private bool alwaysDrawPath;
    [SerializeField]
    private Color debugColour = Color.white;
    [SerializeField]
    private bool drawAsLoop;
    [SerializeField]
    private bool drawNumbers;
    public List<Transform> waypoints = new List<Transform>();
}
