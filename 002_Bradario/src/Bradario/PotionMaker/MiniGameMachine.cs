/*
 * Hosts a minigame written in Lua and runs it through Unity's lifecycle. Awake compiles and runs
 * each attached source asset and builds a table of named object references. Begin then registers
 * the Lua binding types once per process, loads the play-limit timer from saved counters, and
 * calls the script's awake function. Through the bindings, the script adds Lua closures to
 * per-event lists, and Update and the pointer callbacks feed those lists. ScheduleBuilder lets
 * scripts chain timed steps that run as Unity coroutines on this component.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using MoonSharp.Interpreter;
using App.Engine.Events;
using App.Engine.Model;
using Achievements;
using Bindings;
using Callbacks;
using Collections;
using Errors;
using StringTables;
using Bradario.PotionMaker.GUI;
using M = MoonSharp.Interpreter;

#pragma warning disable 0219

namespace Bradario.PotionMaker
{
	/// <summary>
	/// ミニゲームを実行する
	/// </summary>
	public sealed class MiniGameMachine : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
	{
		#region 変数定義
		
		/// <summary>
		/// Static, so binding registration with MoonSharp happens once for all instances; later
		/// Begin calls skip it.
		/// </summary>
		private static bool allRegistered = false;
		
		//ソースコード
		public TextAsset[] sourceCodes;
		
		//参照
		public UnityEngine.Object[] references;
		
		/// <summary>
		/// スクリプト
		/// </summary>
		private M::Script script;
		/// <summary>
		/// このスクリプトのデータ
		/// </summary>
		private M::DynValue scriptData;
		
		/// <summary>
		/// 参照のテーブル
		/// </summary>
		private M::DynValue referenceTable;
		
		#region イベントハンドラに登録しているスクリプトリスト
		
		/// <summary>
		/// Closures that script code adds through the AddScriptTo bindings. They live until
		/// OnDisable clears them, and the same closure added twice runs twice.
		/// </summary>
		private List<M::Closure> onUpdate;
		private List<M::Closure> onPointerDown;
		private List<M::Closure> onPointerUp;
		private List<M::Closure> onDrag;
		private List<M::Closure> onDestroy;
		
		#endregion
		
		//デバイスのポインタ位置
		private Vector2 pointerPosition;
		//ゲームで必要なデータ
		
		private TimedOffer miniGame;
		/// <summary>
		/// Counter ids and the recovery cost are read from the reward data in Begin and are used
		/// when plays are consumed or refilled.
		/// </summary>
		private int playTimeCounterId;
		private int playCountCounterId;
		private int recoveryCost;
		private EnergyTimer playRestrictionData;
		
		#region 必要コンポーネント
		
		//CanvasUI
		private Canvas canvas;
		//CanvasUIに対するカメラ
		private Camera guiCamera;
		//MiniGameUIのTransform
		private Transform uiTransform;
		
		#endregion
		
		#region GameObjectの状態
		
		/// <summary>
		/// Stays false until Begin or Resume has run the awake handler, so Update does not call
		/// handlers before the script is set up.
		/// </summary>
		private bool isAwaked = false;
		
		#endregion
		
		#endregion
		
		#region プロパティ
		
		public M::Script Script
		{
			get
			{
				return this.script;
			}
		}
		
		#endregion
		
		#region イベントハンドラ登録
		
		[Lifecycle]
		void Awake()
		{
			this.script = LuaRuntime.CreateScript();
			for(int i = 0; i < this.sourceCodes.Length; i++)
			{
				// Each asset is decoded as UTF-8 and compiled under its asset name, so interpreter
				// errors point to that asset. Running the chunk defines its globals, so later
				// assets can use functions defined by earlier ones.
				M::DynValue chunk = this.script.LoadString(System.Text.Encoding.UTF8.GetString(this.sourceCodes[i].bytes), null, this.sourceCodes[i].name);
				if(chunk != null)
				{
					LuaRuntime.InvokeClosure(chunk.Function);
				}
			}
			
			// Keys are the objects' names. If two references share a name, the later one
			// overwrites the earlier entry.
			Table table = new Table(this.script);
			for(int i = 0; i < this.references.Length; i++)
			{
				table[this.references[i].name] = this.references[i];
			}
			this.referenceTable = M::DynValue.NewTable(table);
			
			this.onDestroy = new List<M::Closure>();
			this.onUpdate = new List<M::Closure>();
			this.onPointerDown = new List<M::Closure>();
			this.onPointerUp = new List<M::Closure>();
			this.onDrag = new List<M::Closure>();
			
			// Handler lists exist from here on, so OnDisable and OnDestroy can clear them even if
			// Begin never ran.
			this.isAwaked = false;
		}
		
		[Lifecycle]
		void Start()
		{
			this.canvas = this.GetComponentInParent<Canvas>();
			// Climbs from the nearest parent canvas towards the root canvas. It stops at the root,
			// or at a canvas with no parent transform.
			while(this.canvas != null && !this.canvas.isRootCanvas && this.canvas.transform.parent != null)
			{
				this.canvas = this.canvas.transform.parent.GetComponentInParent<Canvas>();
			}
			if(this.canvas != null)
			{
				// With no canvas, camera and transform stay null and ScreenToUIPoint passes screen
				// coordinates through unchanged.
				this.guiCamera = this.canvas.worldCamera;
				this.uiTransform = this.canvas.transform;
			}
			else
			{
				this.guiCamera = null;
				this.uiTransform = null;
			}
		}
		
		/// <summary>
		/// Must run after Awake, because it uses the script and handler lists that Awake created.
		/// </summary>
		public void Begin(TimedOffer miniGame)
		{
			//リロード対策。
			if(this.isAwaked)
			{
				// When called a second time, this runs the script's destroy handlers and empties
				// every list first, so the awake handler does not register closures twice.
				this.OnDisable();
			}
			CityModel gameData = SessionManager.Instance().State();
			
			//データ設定
			this.miniGame = miniGame;
			//ユーザーデータ型を登録
			if(!MiniGameMachine.allRegistered)
			{
				MiniGameMachine.allRegistered = true;
				
				//ユーザーデータ型を登録する
				M::UserData.RegisterType<MiniGameMachine>(new ReflectedDescriptor(MiniGameBindings.BuildBindings()));
				
				M::UserData.RegisterType<ScheduleBuilder>(new ReflectedDescriptor(ScheduleBindings.BuildScheduleDescriptor()));
			}
			this.scriptData = M::UserData.Create(this);
			// These three keys come from the offer's reward data. The key read into recoveryCost
			// is also the name of the recovery-cost property exposed to Lua.
			this.playCountCounterId = (int) miniGame.Reward.GetValue(StringTable.GetCachedString693());
			this.playTimeCounterId = (int) miniGame.Reward.GetValue(StringTable.GetCachedString694());
			this.recoveryCost = (int) miniGame.Reward.GetValue(StringTable.GetCachedString695());
			
			long storedPlayTime = gameData.GetCounter(this.playTimeCounterId, 0L);
			DateTime lastPlayTime = DateTime.MinValue;
			// A stored 0 means no play time was ever saved, so a fixed UTC time is used in its
			// place.
			if(storedPlayTime != 0L)
			{
				lastPlayTime = DateTime.FromBinary(storedPlayTime).ToUniversalTime();
			}
			else
			{
				lastPlayTime = new DateTime(2015, 10, 1, 0, 0, 0, DateTimeKind.Utc);
			}
			// The current play count comes from the saved counter. The maximum comes from the
			// reward key that is also used as the name of the max-play-count property.
			this.playRestrictionData = new EnergyTimer(
				(int) gameData.GetCounter(this.playCountCounterId, 0L),
				(int) miniGame.Reward.GetValue(StringTable.GetCachedString696()),
				1,
				(int) miniGame.Reward.GetValue(StringTable.GetCachedString697()),
				lastPlayTime
			);
			// Exposes the reward data to Lua as a global converted to a Lua value, so the awake
			// handler can read it.
			this.script.Globals.Set(StringTable.GetCachedString698(), LuaConverter.ToDynValue(this.script, miniGame.Reward));
			
			//イベントハンドラを実行
			this.RunOnAwakeHandler();
			
			// Set only after the awake handler returns, so Update handlers start on the next
			// frame.
			this.isAwaked = true;
		}
		
		public void Resume()
		{
			// OnDisable also clears the handler lists, so onAwake does not register them twice.
			this.OnDisable();
			// Unlike Begin, this keeps the offer, counter ids and timer from the last Begin call,
			// and only re-runs the script's awake function.
			this.RunOnAwakeHandler();
			this.isAwaked = true;
		}
		
		[Lifecycle]
		void OnDisable()
		{
			// Destroy handlers run before the lists are cleared; after that, nothing registered
			// remains. Unity calls this on disable, and Begin and Resume call it directly.
			this.RunOnDisableHandler();
			this.onUpdate.Clear();
			this.onPointerDown.Clear();
			this.onPointerUp.Clear();
			this.onDrag.Clear();
			this.onDestroy.Clear();
			this.isAwaked = false;
		}
		
		[Lifecycle]
		void OnDestroy()
		{
			// Unity calls OnDisable before this, so the lists are normally already empty here.
			this.script = null;
			this.scriptData = null;
			this.onUpdate.Clear();
			this.onPointerDown.Clear();
			this.onPointerUp.Clear();
			this.onDrag.Clear();
			this.onDestroy.Clear();
			
			//メモリ開放
			Resources.UnloadUnusedAssets();
		}
		
		[Lifecycle]
		void Update()
		{
			// Every update closure receives the script data and then the frame's delta time; the
			// remaining three arguments are nil.
			if(this.isAwaked)
			{
				//イベントハンドラを実行
				this.RunHandlers(this.onUpdate, DynValue.NewNumber(Time.deltaTime));		//デルタタイムを取得
			}
		}
		
		#endregion
		
		#region インターフェイス実装
		
		public void OnPointerDown(PointerEventData eventData)
		{
			this.RunOnPointerDownHandler(this.ScreenToUIPoint(eventData.position));
		}
		
		public void OnPointerUp(PointerEventData eventData)
		{
			// Release handlers get the current position followed by the press position, both in
			// canvas-local space.
			this.RunOnPointerUpHandler(this.ScreenToUIPoint(eventData.position), this.ScreenToUIPoint(eventData.pressPosition));
		}
		
		public void OnDrag(PointerEventData eventData)
		{
			this.RunOnDragHandler(this.ScreenToUIPoint(eventData.position), this.ScreenToUIPoint(eventData.delta));
		}
		
		private Vector2 ScreenToUIPoint(Vector2 position)
		{
			if(this.guiCamera != null && this.uiTransform != null)
			{
				// Screen to world through the canvas camera, then world to the canvas transform's
				// local space. The Vector2 becomes a Vector3 with z = 0 for both steps.
				position = this.guiCamera.ScreenToWorldPoint(position);
				position = this.uiTransform.worldToLocalMatrix.MultiplyPoint(position);
				return position;
			}
			return position;
		}
		
		#endregion
		
		#region メソッド
		
		private void RunOnAwakeHandler()
		{
			try
			{
				// The awake function is looked up by name among the script's globals. A missing or
				// non-function value is ignored without error.
				M::DynValue onAwake = this.script.Globals.Get(StringTable.GetCachedString699());
				if(onAwake != null && onAwake.Type == M::DataType.Function)
				{
					// The script data wrapper is passed as the first argument, so the Lua function
					// can call the bindings on it.
					LuaRuntime.InvokeClosure(onAwake.Function, new M::DynValue[] { this.scriptData });
				}
			}
			catch(M::ScriptRuntimeException ex)
			{
				// Lua runtime errors are logged, not rethrown, so a failing script does not abort
				// Begin or Resume.
				LuaRuntime.LogInterpreterError(ex);
			}
		}
		
		private void RunOnDisableHandler()
		{
			// The list called onDestroy is what runs on disable; the closures get the script data
			// and four nils.
			this.RunHandlers(this.onDestroy);
		}
		
		private void RunOnPointerDownHandler(Vector2 position)
		{
			this.RunHandlers(this.onPointerDown, DynValue.NewNumber(position.x), DynValue.NewNumber(position.y));
		}
		
		private void RunOnPointerUpHandler(Vector2 position, Vector2 pressPosition)
		{
			this.RunHandlers(
				this.onPointerUp,
				DynValue.NewNumber(position.x),
				DynValue.NewNumber(position.y),
				DynValue.NewNumber(pressPosition.x),
				DynValue.NewNumber(pressPosition.y)
			);
		}
		
		private void RunOnDragHandler(Vector2 position, Vector2 delta)
		{
			this.RunHandlers(
				this.onDrag,
				DynValue.NewNumber(position.x),
				DynValue.NewNumber(position.y),
				DynValue.NewNumber(delta.x),
				DynValue.NewNumber(delta.y)
			);
		}
		
		/// <summary>
		/// The overloads pad missing arguments with nil, so every closure receives five values:
		/// script data, x, y, x1 and y1.
		/// </summary>
		private void RunHandlers(List<M::Closure> functions)
		{
			this.RunHandlers(functions, DynValue.Nil, DynValue.Nil, DynValue.Nil, DynValue.Nil);
		}
		
		private void RunHandlers(List<M::Closure> functions, DynValue x)
		{
			this.RunHandlers(functions, x, DynValue.Nil, DynValue.Nil, DynValue.Nil);
		}
		
		private void RunHandlers(List<M::Closure> functions, DynValue x, DynValue y)
		{
			this.RunHandlers(functions, x, y, DynValue.Nil, DynValue.Nil);
		}
		
		private void RunHandlers(List<M::Closure> functions, DynValue x, DynValue y, DynValue x1, DynValue y1)
		{
			// The try wraps the whole loop, so a runtime error in one closure skips the closures
			// after it for this call only.
			try
			{
				// Count is read on every pass, so a closure added by a handler during the loop
				// runs in the same pass.
				for(int i = 0; i < functions.Count; i++)
				{
					functions[i].Call(new DynValue[] { this.scriptData, x, y, x1, y1 });
				}
			}
			catch(M::ScriptRuntimeException ex)
			{
				LuaRuntime.LogInterpreterError(ex);
			}
		}
		
		/// <summary>
		/// Starts a Unity coroutine that drives a Lua coroutine, and returns its enumerator so it
		/// can later be passed to StopCoroutine.
		/// </summary>
		System.Collections.IEnumerator StartLuaCoroutine(M::DynValue luaCoroutine)
		{
			System.Collections.IEnumerator enumerator = this.DoStartLuaCoroutine(luaCoroutine);
			this.StartCoroutine(enumerator);
			return enumerator;
		}
		
		[System.Diagnostics.DebuggerHidden]
		System.Collections.IEnumerator DoStartLuaCoroutine(M::DynValue coroutine)
		{
			// Resumes the Lua coroutine once per iteration until it finishes. The yielded value
			// sets how long Unity waits before the next resume.
			while(coroutine.Coroutine.State == M::CoroutineState.Suspended || coroutine.Coroutine.State == M::CoroutineState.NotStarted)
			{
				M::DynValue yieldValue = coroutine.Coroutine.Resume();
				if(coroutine.Coroutine.State != M::CoroutineState.Dead)
				{
					// A nil yield resumes on the next frame. A number above zero waits that many
					// seconds, so yielding 0.5 waits half a second; zero or less also waits one
					// frame.
					if(yieldValue.IsNil())
					{
						yield return null;
					}
					else
					{
						float seconds = (float) yieldValue.Number;
						if(seconds > 0)
						{
							yield return new WaitForSeconds(seconds);
						}
						else
						{
							yield return null;
						}
					}
				}
				else
				{
					// The coroutine is dead, so the value it returned is discarded and the Unity
					// coroutine ends.
					break;
				}
			}
			yield break;
		}
		
		#endregion
		
		#region Luaスクリプトのユーザーデータ型の定義
		
		/// <summary>
		/// MiniGameMachineのユーザーデータ型の定義
		/// </summary>
		private static class MiniGameBindings
		{
			#region メソッド
			
			/// <summary>
			/// ユーザーデータ型を登録する
			/// </summary>
			public static BindingRegistry BuildBindings()
			{
				// Each getter reads live state on every access. Properties are read-only values,
				// actions return nothing, and functions return a Lua value.
				return new UserDataBuilder<MiniGameMachine>(StringTable.GetString1126(), BehaviourProperties.CreateBinding())
				.AddProperty(StringTable.GetCachedString614(), GetTime)
				.AddProperty(StringTable.GetCachedString450(), GetFunds)
				.AddProperty(StringTable.GetCachedString451(), GetCapacity)
				.AddProperty(StringTable.GetCachedString452(), GetStorageCapacity)
				.AddProperty(StringTable.GetString1127(), GetPlayCount)
				.AddProperty(StringTable.GetCachedString696(), GetMaxPlayCount)
				.AddProperty(StringTable.GetString1128(), GetSecondsUntilFull)
				.AddProperty(StringTable.GetString1129(), GetProgress)
				.AddProperty(StringTable.GetString1130(), GetFirstThreshold)
				.AddProperty(StringTable.GetString1131(), GetFinalThreshold)
				.AddProperty<GameObject>(StringTable.GetString1132(), GetGameObject)
				.AddProperty(StringTable.GetString1133(), GetReferences)
				.AddProperty(StringTable.GetString1134(), IsAvailableMiniGame)
				.AddProperty(StringTable.GetCachedString695(), GetRecoveryCost)
				
				.AddAction(StringTable.GetString1135(), Advance)
				.AddAction(StringTable.GetString1136(), ApplyResult)
				.AddFunction(StringTable.GetString1137(), ConsumePlay)
				.AddFunction(StringTable.GetString1138(), RecoverPlays)
				.AddFunction(StringTable.GetString1139(), ShowMessage)
				.AddFunction(StringTable.GetCachedString539(), ShowConfirm)
				.AddFunction(StringTable.GetString1140(), ShowBattle)
				.AddFunction(StringTable.GetCachedString654(), AddScriptToOnDestroy)
				.AddFunction(StringTable.GetString1141(), AddScriptToOnUpdate)
				.AddFunction(StringTable.GetString1142(), AddScriptToOnPointerDown)
				.AddFunction(StringTable.GetString1143(), AddScriptToOnDrag)
				.AddFunction(StringTable.GetString1144(), AddScriptToOnPointerUp)
				.AddFunction(StringTable.GetString1145(), CreateSchedule)
				.AddFunction(StringTable.GetString1146(), StopScheduledCoroutine)
				.AddFunction(StringTable.GetString1147(), GetTimestamp)
				.AddAction(StringTable.GetString1148(), Save)
				.AddAction(StringTable.GetString1149(), Abort);
			}
			
			//データ
			
			private static float GetTime(MiniGameMachine x)
			{
				return Time.time;
			}
			
			private static string GetFunds(MiniGameMachine x)
			{
				// The funds are returned as a string, not a number.
				return SessionManager.Instance().State().Funds.ToString();
			}
			
			private static int GetCapacity(MiniGameMachine x)
			{
				// Returns the session's Tickets count.
				return SessionManager.Instance().State().Tickets;
			}
			
			private static int GetStorageCapacity(MiniGameMachine x)
			{
				// Returns the session's Rubies count.
				return SessionManager.Instance().State().Rubies;
			}
			
			private static int GetPlayCount(MiniGameMachine x)
			{
				return x.playRestrictionData.Current();
			}
			
			private static int GetMaxPlayCount(MiniGameMachine x)
			{
				return x.playRestrictionData.Maximum();
			}
			
			private static int GetSecondsUntilFull(MiniGameMachine x)
			{
				// Delegated to the play-limit timer built in Begin, so it reflects the counters
				// loaded at that time plus any changes since.
				return x.playRestrictionData.SecondsUntilFull();
			}
			
			private static int GetProgress(MiniGameMachine x)
			{
				return x.miniGame.GetProgress(SessionManager.Instance().State());
			}
			
			private static int GetFirstThreshold(MiniGameMachine x)
			{
				return x.miniGame.FirstThreshold;
			}
			
			private static int GetFinalThreshold(MiniGameMachine x)
			{
				return x.miniGame.FinalThreshold;
			}
			
			private static GameObject GetGameObject(MiniGameMachine x)
			{
				return x.gameObject;
			}
			
			private static DynValue GetReferences(MiniGameMachine x)
			{
				return x.referenceTable;
			}
			
			/// <summary>
			/// このミニゲームが利用可能かどうか
			/// </summary>
			private static bool IsAvailableMiniGame(MiniGameMachine x)
			{
				return x.miniGame.IsAvailable(SessionManager.Instance().State());
			}
			
			private static int GetRecoveryCost(MiniGameMachine x)
			{
				return x.recoveryCost;
			}
			
			//メソッド
			
			private static void Advance(MiniGameMachine x, CallbackArguments args)
			{
				int amount = 0;
				// args[0] is the script data, because the call uses colon syntax, so the amount is
				// args[1]. Nil means 1, and 2.7 is truncated to 2.
				if(args[1].IsNil())
				{
					amount = 1;
				}
				else
				{
					amount = (int) args[1].Number;
				}
				x.miniGame.Advance(SessionManager.Instance().State(), amount);
			}
			
			private static void ApplyResult(MiniGameMachine x, CallbackArguments args)
			{
				CityModel gameData = SessionManager.Instance().State();
				// The Lua value is converted to JSON, turned into a result, granted, and saved at
				// once. Only then is the optional gift box shown and the raw value logged.
				JsonValue value = LuaConverter.FromDynValue(args[1]);
				ExplorationResult result = new ExplorationResult(value);
				gameData.GrantReward(result);
				GameSystem.GetInstance().SaveNow();
				// The gift box appears only when a third argument is given and its Boolean is
				// true.
				if(args.Count >= 3 && args[2].Boolean)
				{
					Dialogs.ShowGiftBox(result);
				}
				gameData.Log.AppendWithValue(ErrorDomain.InternalRetry, value);
			}
			
			private static DynValue ConsumePlay(MiniGameMachine x, CallbackArguments args)
			{
				// On success, both counters are written so that the next Begin rebuilds the timer
				// from these values. On failure nothing is written and false is returned.
				if(x.playRestrictionData.TryConsume((int) args[1].Number))
				{
					CityModel gameData = SessionManager.Instance().State();
					gameData.SetCounter(x.playTimeCounterId, x.playRestrictionData.LastRegenTime().ToBinary());
					gameData.SetCounter(x.playCountCounterId, x.playRestrictionData.Current());
					GameSystem.GetInstance().SaveNow();
					return DynValue.NewBoolean(true);
				}
				return DynValue.NewBoolean(false);
			}
			
			private static DynValue RecoverPlays(MiniGameMachine x, CallbackArguments args)
			{
				CityModel gameData = SessionManager.Instance().State();
				// A refill costs recoveryCost from Rubies and adds Maximum plays. The
				// logged Rubies is the value after SpendRubies: 50 with a cost of 20 logs 30 and 20.
				// When Rubies is short, a notice is shown and false is returned.
				if(gameData.Rubies >= x.recoveryCost)
				{
					gameData.SpendRubies(x.recoveryCost);
					x.playRestrictionData.Add(x.playRestrictionData.Maximum());
					// Same persistence as ConsumePlay: last regen time as DateTime binary, plus
					// the current count.
					gameData.SetCounter(x.playTimeCounterId, x.playRestrictionData.LastRegenTime().ToBinary());
					gameData.SetCounter(x.playCountCounterId, x.playRestrictionData.Current());
					var param = new Dictionary<string, JsonValue>
					{
						{StringTable.GetString1150(), gameData.Rubies},
						{StringTable.GetString1151(), x.recoveryCost}
					};
					gameData.Log.AppendWithValue(ErrorDomain.MiniGameCountChange, new JsonValue(param));
					GameSystem.GetInstance().SaveNow();
					return DynValue.NewBoolean(true);
				}
				Dialogs.ShowNotice(new CountException(gameData.Rubies, x.recoveryCost));
				return DynValue.NewBoolean(false);
			}
			
			private static DynValue ShowMessage(MiniGameMachine x, CallbackArguments args)
			{
				M::Closure callback;
				// The optional closure in args[2] runs with no arguments when the message box's
				// action fires. Without it, closing does nothing extra.
				if(args.Count >= 3)
				{
					callback = args[2].Function;
				}
				else
				{
					callback = null;
				}
				Dialogs.ShowMessageBox(Localizer.Get(StringTable.GetString346()), args[1].String, null, () =>
				{
					if(callback != null)
					{
						callback.Call();
					}
				});
				return DynValue.Nil;
			}
			
			private static DynValue ShowConfirm(MiniGameMachine x, CallbackArguments args)
			{
				M::Closure callback;
				if(args.Count >= 3)
				{
					callback = args[2].Function;
				}
				else
				{
					callback = null;
				}
				// The confirm closure receives the index of the chosen button as a number.
				Dialogs.ShowMessageBoxWithButtons(Localizer.Get(StringTable.GetString346()), args[1].String, null, null, Direction.Up, Direction.Down, (int index) =>
				{
					if(callback != null)
					{
						callback.Call(new DynValue[] { DynValue.NewNumber(index) });
					}
				});
				return DynValue.Nil;
			}
			
			private static DynValue ShowBattle(MiniGameMachine x, CallbackArguments args)
			{
				// Arguments are ignored, and the in-app products dialog is opened.
				Dialogs.ShowInAppProductsDialog();
				return DynValue.Nil;
			}
			
			private static DynValue AddScriptToOnDestroy(MiniGameMachine x, CallbackArguments args)
			{
				// A non-function argument raises a script error that names this binding, and
				// nothing is added.
				args[1].CheckType(StringTable.GetCachedString654(), DataType.Function, -1, TypeValidationFlags.Default);
				x.onDestroy.Add(args[1].Function);
				return DynValue.Nil;
			}
			
			private static DynValue AddScriptToOnUpdate(MiniGameMachine x, CallbackArguments args)
			{
				args[1].CheckType(StringTable.GetString1141(), DataType.Function, -1, TypeValidationFlags.Default);
				x.onUpdate.Add(args[1].Function);
				return DynValue.Nil;
			}
			
			private static DynValue AddScriptToOnPointerDown(MiniGameMachine x, CallbackArguments args)
			{
				args[1].CheckType(StringTable.GetString1142(), DataType.Function, -1, TypeValidationFlags.Default);
				x.onPointerDown.Add(args[1].Function);
				return DynValue.Nil;
			}
			
			private static DynValue AddScriptToOnDrag(MiniGameMachine x, CallbackArguments args)
			{
				args[1].CheckType(StringTable.GetString1143(), DataType.Function, -1, TypeValidationFlags.Default);
				x.onDrag.Add(args[1].Function);
				return DynValue.Nil;
			}
			
			private static DynValue AddScriptToOnPointerUp(MiniGameMachine x, CallbackArguments args)
			{
				args[1].CheckType(StringTable.GetString1144(), DataType.Function, -1, TypeValidationFlags.Default);
				x.onPointerUp.Add(args[1].Function);
				return DynValue.Nil;
			}
			
			private static DynValue CreateSchedule(MiniGameMachine x, CallbackArguments args)
			{
				// Each call makes a fresh builder tied to this component, so its coroutines run on
				// this MonoBehaviour.
				return UserData.Create(new ScheduleBuilder(x));
			}
			
			private static DynValue StopScheduledCoroutine(MiniGameMachine x, CallbackArguments args)
			{
				// Nil is ignored. Otherwise the value is converted back to the enumerator that Run
				// returned and stopped.
				if(!args[1].IsNil())
				{
					x.StopCoroutine(args[1].ToObject<System.Collections.IEnumerator>());
				}
				return DynValue.Nil;
			}
			
			private static DynValue GetTimestamp(MiniGameMachine x, CallbackArguments args)
			{
				args[1].CheckType(StringTable.GetString1147(), DataType.Number, -1, TypeValidationFlags.Default);
				CityModel gameData = SessionManager.Instance().State();
				// Returns the value stored before any write. With counter 5 holding 100, calling
				// with (5, 250) returns 100, stores 250 and logs the id and 250.
				int timestampId = (int) args[1].Number;
				long timestamp = gameData.GetCounter(timestampId, 0L);
				if(args.Count >= 3)
				{
					long newTimestamp = (long) args[2].Number;
					gameData.SetCounter(timestampId, newTimestamp);
					var param = new Dictionary<string, JsonValue>
					{
						{StringTable.GetString296(), timestampId},
						{StringTable.GetString234(), newTimestamp}
					};
					gameData.Log.AppendWithValue(ErrorDomain.ModifyTimestamp, new JsonValue(param));
				}
				return DynValue.NewNumber(timestamp);
			}
			
			private static void Save(MiniGameMachine x, CallbackArguments args)
			{
				GameSystem.GetInstance().SaveGame();
			}
			
			private static void Abort(MiniGameMachine x, CallbackArguments args)
			{
			}
			
			#endregion
		}
		
		#endregion
		
		#region Luaスクリプトのユーザーデータ型の定義 - コルーチン
		
		/// <summary>
		/// Collects steps from Lua and later runs them in order as one Unity coroutine. A value
		/// passed between the step callbacks is threaded through the sequence.
		/// </summary>
		private sealed class ScheduleBuilder
		{
			#region 変数定義
			
			/// <summary>
			/// Coroutines are started on this behaviour, so they stop when it is disabled or
			/// destroyed.
			/// </summary>
			private MonoBehaviour monoBehaviour;
			
			//コルーチンリスト
			private List<TimedStep> steps;
			
			#endregion
			
			#region メソッド
			
			public ScheduleBuilder(MonoBehaviour monoBehaviour)
			{
				this.monoBehaviour = monoBehaviour;
				this.steps = new List<TimedStep>(4);
			}
			
			//メソッド
			
			public void AddTimedStep(float wait, float pause, DynValue function)
			{
				function.CheckType(StringTable.GetCachedString611(), DataType.Function, -1, TypeValidationFlags.Default);
				this.steps.Add(new TimedStep(wait, pause, function));
			}
			
			public void AddIntervalStep(float wait, DynValue function)
			{
				function.CheckType(StringTable.GetCachedString611(), DataType.Function, -1, TypeValidationFlags.Default);
				this.steps.Add(new TimedStep(wait, 0f, function));
			}
			
			public void AddStep(DynValue function)
			{
				function.CheckType(StringTable.GetString1152(), DataType.Function, -1, TypeValidationFlags.Default);
				// Duration 0 sends DoBegin down the branch that calls the function once, without a
				// progress argument.
				this.steps.Add(new TimedStep(0f, 0f, function));
			}
			
			public void AddDelay(float wait)
			{
				// A null callback makes DoBegin wait Duration seconds and call nothing.
				this.steps.Add(new TimedStep(wait, 0f, null));
			}
			
			public System.Collections.IEnumerator RunSequence(DynValue value)
			{
				System.Collections.IEnumerator enumerator = this.DoBegin(value);
				// The enumerator is returned so the caller can stop it. Steps added after this
				// call still run if the loop has not yet reached the end.
				this.monoBehaviour.StartCoroutine(enumerator);
				return enumerator;
			}
			
			[System.Diagnostics.DebuggerHidden]
			private System.Collections.IEnumerator DoBegin(DynValue value)
			{
				int step = 0;
				float startTime;
				float currentTime;
				TimedStep timedStep;
				// Count is re-read on each step, so the list can grow while the sequence runs.
				while(step < this.steps.Count)
				{
					timedStep = this.steps[step];
					
					if(timedStep.Callback != null)
					{
						if(timedStep.Duration > 0)
						{
							startTime = Time.time;
							currentTime = startTime;
							
							do
							{
								// The first call happens at once with progress 0. With Duration 1
								// and Pause 0.25, and ideal timing, progress goes 0, 0.25, 0.5,
								// 0.75 and 1, then the loop ends at 1.25 elapsed.
								value = ResultOrPrevious(LuaRuntime.InvokeClosure(timedStep.Callback.Function, new DynValue[] { value, DynValue.NewNumber((currentTime - startTime) / timedStep.Duration) }), value);
								
								if(timedStep.Pause > 0)
								{
									yield return new WaitForSeconds(timedStep.Pause);
								}
								else
								{
									yield return null;
								}
								currentTime = Time.time;
							}
							while(currentTime - startTime <= timedStep.Duration);
							
							// A final call always passes exactly 1, even when the last call in the
							// loop already passed 1.
							value = ResultOrPrevious(LuaRuntime.InvokeClosure(timedStep.Callback.Function, new DynValue[] { value, DynValue.NewNumber(1) }), value);
						}
						else
						{
							// Zero-duration steps do not yield, so consecutive ones run in the
							// same frame.
							value = ResultOrPrevious(LuaRuntime.InvokeClosure(timedStep.Callback.Function, new DynValue[] { value }), value);
						}
					}
					else
					{
						yield return new WaitForSeconds(timedStep.Duration);
					}
					
					step++;
				}
			}
			
			private static DynValue ResultOrPrevious(DynValue result, DynValue previous)
			{
				// A callback that returns nil keeps the previous value for the next call.
				return result.IsNotNil() ? result : previous;
			}
			
			#endregion
			
			#region 内部クラスの定義
			
			/// <summary>
			/// ウエイト
			/// </summary>
			public struct TimedStep
			{
				/// <summary>
				/// Duration is in seconds and Pause is the wait between calls, where 0 means every
				/// frame. A null Callback marks a plain delay.
				/// </summary>
				public readonly float Duration;
				public readonly float Pause;
				public readonly DynValue Callback;
				
				public TimedStep(float duration, float pause, DynValue function)
				{
					this.Duration = duration;
					this.Pause = pause;
					this.Callback = function;
				}
			}
			
			#endregion
		}
		
		#endregion
		
		#region Luaスクリプトのユーザーデータ型の定義 - コルーチン用
		
		private static class ScheduleBindings
		{
			#region メソッド
			
			public static BindingRegistry BuildScheduleDescriptor()
			{
				// Builds the Lua descriptor for ScheduleBuilder. Three bindings only add steps,
				// and Run starts the sequence.
				return new UserDataBuilder<ScheduleBuilder>(StringTable.GetString1145())
				.AddChainableAction(StringTable.GetCachedString611(), WaitSecond)
				.AddChainableAction(StringTable.GetString1152(), WaitCallback)
				.AddChainableAction(StringTable.GetString1153(), WaitUntil)
				.AddFunction(StringTable.GetString1154(), Run);
			}
			
			//メソッド
			
			private static void WaitSecond(ScheduleBuilder x, CallbackArguments args)
			{
				// Four arguments (self, duration, pause, function) make a timed step with a pause;
				// three make a per-frame step.
				if(args.Count >= 4)
				{
					x.AddTimedStep((float) args[1].Number, (float) args[2].Number, args[3]);
				}
				else
				{
					x.AddIntervalStep((float) args[1].Number, args[2]);
				}
			}
			
			private static void WaitCallback(ScheduleBuilder x, CallbackArguments args)
			{
				x.AddStep(args[1]);
			}
			
			private static void WaitUntil(ScheduleBuilder x, CallbackArguments args)
			{
				// Adds a plain delay of the given seconds.
				x.AddDelay((float) args[1].Number);
			}
			
			private static DynValue Run(ScheduleBuilder x, CallbackArguments args)
			{
				System.Collections.IEnumerator enumerator = x.RunSequence(args[1]);
				// Wraps the enumerator so Lua can hold it and hand it back to
				// StopScheduledCoroutine.
				return UserData.Create(enumerator, new NamedUserDataDescriptor(StringTable.GetString1155(), enumerator.GetType()));
			}
			
			#endregion
		}
		
		#endregion
	}
}
