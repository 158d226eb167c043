/*
 * Lists four face states: one inward and three outward variants.
 */
using UnityEngine;

public enum FaceState
{
	FaceIn,FaceOut,FaceOut_Left_Top,FaceOut_Right_Botton}
