/*
 * Serializable camera-and-hotkey entry whose deleteQuestion flag is hidden in the Inspector.
 */
using System;
using UnityEngine;

namespace ScreenshotCompanionFramework
{
	[Serializable]
	public class CameraObject
	{
		public GameObject cam;

		[HideInInspector]
		public bool deleteQuestion;

		public KeyCode hotkey;
	}
}
