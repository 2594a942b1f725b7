/*
 * Names two drone kinds with fixed values 0 and 1.
 */
using UnityEngine;

public enum drone
{
		emp = 0,
		splitter = 1
}
