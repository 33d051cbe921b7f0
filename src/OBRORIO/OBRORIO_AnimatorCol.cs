using UnityEngine;
using System;
namespace OBRORIO
{
	[AddComponentMenu("OBRORIO/Action/OBRORIO_AnimatorCol")]
	public class OBRORIO_AnimatorCol : OBRORIO_OBRORIO 
	{
		
		/// <summary>
		/// Set in Start, so Instance before then falls back to looking up an instance in the scene.
		/// </summary>
		public static OBRORIO_AnimatorCol _inl;
		public bool ChangeSceneDestroy;
		public OBRORIO_ClipBase[] ClipEvents;

		#region Unity's Common methods
		
		void Start()
		{
			_inl = this;

		}
		
		void Update()
		{

		}//end

		#endregion

	/*static property
	 * get the instance of OBRORIO_AnimatorCol script for accessing all the ClipEvents
	 */
	public static OBRORIO_AnimatorCol Instance {
		get {
			//not created yet
			if (_inl == null)
				_inl = UnityEngine.Object.FindObjectOfType<OBRORIO_AnimatorCol> ();
			return _inl;
		}//end get
		
	}//end static Instance
	void OnLevelWasLoaded()
	{
		// Cleared on scene load so Instance does not hand out the previous scene's object.
		if (ChangeSceneDestroy)
			_inl = null;
	}

		

		#region private methods
		
		/*searching the one clip from all ClipEvents
		*return the clip index of the all the clips 
		*or -1 when it is not found
		 */
		private int CheckClipIndex (string _ator)
		{
			int N = 0;
			while (true) {
				if (N >= ClipEvents.Length)
					return -1;
				// A null Ator stops the search with -1, even if a later entry would match.
				if (ClipEvents [N].Ator == null) {
					Debug.Log("@*OBRORIO_AniamtorEvent*CheckClipIndex:"+_ator+"Error!");
					return -1;
				}
				if (ClipEvents [N].Ator.name == _ator) {
					return N;
				} else {
					N++;
				}
			}
		}

		#endregion
		
		#region External Command

		public void OnEnter (string _AtorName,AnimatorStateInfo _StateClip)
		{
			 int ClipIndex = CheckClipIndex(_AtorName);
						try{
							// CheckClipIndex never returns more than the array bounds, but -1
							// still reaches the index and is caught below.
							if(ClipIndex < ClipEvents.Length)
							{
								ClipEvents[ClipIndex].OnClipEnter(_StateClip);
							}
						}catch{
							Debug.Log("NoIndex!"+ClipIndex);
						}
		}

		public void OnUpdate(string _AtorName, AnimatorStateInfo _StateAlip)
		{
			int ClipIndex = CheckClipIndex(_AtorName);
						// Unknown names give -1 and are skipped silently.
						if(ClipIndex >= 0 && ClipIndex < ClipEvents.Length)
							ClipEvents[ClipIndex].OnAlipUpdate(_StateAlip);
		}
		
		public void OnExit(string _AtorName, AnimatorStateInfo _StateAlip)
		{
			int ClipIndex = CheckClipIndex(_AtorName);
						if(ClipIndex >= 0 && ClipIndex < ClipEvents.Length)
							ClipEvents[ClipIndex].OnAlipExit(_StateAlip);
		}

		#endregion
	}

}
