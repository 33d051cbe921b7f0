/*
 * Wraps the static OBRORIO_Blink fade calls in instance methods, passing every argument straight
 * through, so all instances drive the one shared fade component.
 */
#region Using Declarations
using System;
using UnityEngine;
#endregion

namespace OBRORIO
{
	/// <summary>
	/// Instance facade that forwards to the static OBRORIO_Blink calls.
	/// </summary>
	public class OBRORIO_Effect
	{
		public void OpenEye(float _duration, Action _action)
		{
			OBRORIO_Blink.OpenEye(_duration, _action);
		}

		public void OpenEye(Action _action)
		{
			OBRORIO_Blink.OpenEye(_action);
		}

		public void CloseEye(float _duration, Action _action)
		{
			OBRORIO_Blink.CloseEye(_duration, _action);
		}

		public void CloseEye(Action _action)
		{
			OBRORIO_Blink.CloseEye(_action);
		}

		/// <summary>
		/// The close fade runs first, and its callback then starts the open fade with whatever
		/// duration the component currently holds.
		/// </summary>
		public void CloseOpenEye(Action _close, Action _open)
		{
			OBRORIO_Blink.CloseOpenEye(_close, _open);
		}

		public void CloseOpenEye(float _closeDuration, Action _close, float _openDuration, Action _open)
		{
			OBRORIO_Blink.CloseOpenEye(_closeDuration, _close, _openDuration, _open);
		}

		public void CloseOpenEye(float _duration, Action _close, Action _open)
		{
			OBRORIO_Blink.CloseOpenEye(_duration, _close, _open);
		}

		public void SetScreenshotTexture2D(Texture2D _texture2D)
		{
			// When CanScreenshot is false the texture is ignored and nothing happens.
			if (OBRORIO_UIScreenshot.CanScreenshot)
			{
				OBRORIO_UIScreenshot.OpenEffect(_texture2D);
			}
		}
	}
}
