/*
 * Drives one Animator layer, starting, pausing or restarting its current state and tracking how
 * far that state has played from normalizedTime. Play and RePlay set the private IsPlay flag,
 * which raises OnClipStart, and Update clears it once CurrentSchedule reaches 1, which raises
 * OnClipEnd. Pause saves the nonzero speed so that Play can restore it.
 */
using UnityEngine;
using System;
using System.Collections;
namespace OBRORIO
{
	//used to controll aimator's play
	[AddComponentMenu("OBRORIO/Action/OBRORIO_AnimatonEvent")]
	public class OBRORIO_AnimatonEvent : MonoBehaviour 
	{
		
		#region Fileds & Propertys

		[SerializeField]private Animator ator;
		public Animator Ator
		{
			get
			{
				if(!ator)
				{
					ator = GetComponent<Animator>();
				}
				return ator;
			}
		}
		public int LayerIndex = 0;
		public bool IsLoop = false;
		public bool OnWakePlay = false;
		private bool isAwake = false;
	public int PlayCount
	{
		get 
		{
			return (int)StateInfo.normalizedTime;
		}
	}
	public double NormalTime
	{
		get 
		{
			return StateInfo.normalizedTime;
		}
	}
	float currentSchedule;
	public float CurrentSchedule
	{
		get
		{
				// Non-looping states clamp to 1 once past the end. Otherwise only the fractional
				// part is kept, so a NormalTime of 2.3 gives 0.3.
				if (!IsLoop && NormalTime > 1)
				{
					currentSchedule = 1;
				}
				else
				{
					int NormalTimePat = (int)NormalTime;
					currentSchedule = (float)(NormalTime - NormalTimePat);
				}
				return currentSchedule;
		}
	}
	public float ClipFPS
	{
		get
		{
			return Ator.GetCurrentAnimatorClipInfo (LayerIndex)[0].clip.frameRate;
		}
	}
	public float CurrentFrame
	{
		get
		{
				// Worked example: 0.5 × 2 s length × speed 1 × 30 fps gives frame 30.
				return CurrentSchedule * StateInfo.length * StateInfo.speed * ClipFPS;
		}
	}
	
	public AnimatorStateInfo StateInfo
	{
		get 
		{
			return Ator.GetCurrentAnimatorStateInfo(LayerIndex);
		}
	}

		#endregion

		#region private Methods

		void Awake()
		{
			if(!ator)
			{
				ator = GetComponent<Animator>();
			}
			if (OnWakePlay) RePlay();
			else Ator.enabled = false;
			// Caches the initial speed for Play to restore.
			speed = Ator.speed;
			
			isAwake = true;
		}
		void OnEnable()
		{
			if (Ator.enabled && isAwake)
				RePlay ();
		}
		
		void Update()
		{

				if(IsPlay)
				{
					// Only a non-looping state reaches 1 here, because a looping state yields a
					// fraction below 1.
					if(CurrentSchedule >= 1)
					{
						IsPlay = false;
					}
				}
		}
		
		#endregion
		#region Public Methods

		public void UnActiveGameObject()
		{
			gameObject.SetActive(false);
		}
		[SerializeField]private bool isPlay = false;
		private float speed = 1;
		public bool IsPlaying{get{return IsPlay;}}
		private bool IsPlay
		{
			get
			{
				return isPlay;
			}
			// Callbacks fire only when the value changes, so setting the same value twice raises
			// nothing.
			set
				{// if the IsPlay == true the animation is begin play or else the animation is end
				if (value)
				{
					if(!isPlay)
					{
						On_ClipStart ();
					}
				}
				else 
				{
					if(isPlay)
					{
						On_ClipEnd();
					}
				}
				isPlay = value;
			}
		}
		public void Play()
		{
			if(Ator)
			{
				Ator.enabled = true;
				Ator.speed = speed;
				IsPlay = true;
			}
		}
		
		public void Pause()
		{
			if(Ator)
			{
				// Skipping zero keeps repeated Pause calls from overwriting the saved speed.
				if (Ator.speed != 0) speed=Ator.speed;
				Ator.speed = 0;
			}
		}
		
		public void RePlay()
		{
			if(Ator)
			{
				// A zero-length CrossFade to the current state's hash at offset 0 restarts it
				// immediately.
				Ator.CrossFade(StateInfo.shortNameHash, 0f,LayerIndex,0);
				Play();
			}
		}
		
		public void RePlay(float _normalizedTime)
		{
			if(Ator)
			{
				Ator.CrossFade (StateInfo.shortNameHash, 0f,LayerIndex,_normalizedTime);
				Play();
			}
		}
		public void RePlay(float _normalizedTime, System.Action _action)
		{
			RePlay (_normalizedTime);
			if(_action != null)
			{
				StartCoroutine(WiatStop(_action));
			}
		}
		
		/// <summary>
		/// Checks once per frame, at the end of the frame, until playback ends, then invokes the
		/// action once.
		/// </summary>
		private IEnumerator WiatStop(Action _action)
		{
			while(IsPlay)
			{
				yield return new WaitForEndOfFrame();
			}
			_action ();
		}
		
		private void On_ClipStart()
		{
			OnClipStart.Invoke ();
			isPlay = true;
		}
		
		private void On_ClipEnd()
		{
			OnClipEnd.Invoke ();
			isPlay = false;
		}
		

		#endregion

		#region Events

		public UnityEngine.Events.UnityEvent OnClipStart;
		public UnityEngine.Events.UnityEvent OnClipEnd;

		#endregion
	}
}
