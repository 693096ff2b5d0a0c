/*
 * Panel for a quest that runs a timed arithmetic quiz with four choices. Refresh binds a Quest,
 * subscribes to its complete event, resets it and shows the start message. The start button calls
 * BeginQuiz, which builds a question and arms a 5-second timer that Update counts down on a gauge.
 * A wrong choice or a timeout cancels the quest. The complete handler then shows the clear or
 * error message and sets the reward flag, and after that a click on the panel calls End. OnDestroy
 * aborts the quest and unsubscribes.
 */
using System;
using Galvovia;
using Bradario.PotionMaker.Symbol.Expert.Quiz;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
	public sealed class QuizQuestInformationGUI : QuestInformationGUI
	{
		public GameObject quizObject, messageObject;
		public Text questionText, pointText, messageText;
		public RectTransform timeoutGaugeTransform;
		public Button startButton;
		public Button[] choiceButtons;
		public Text[] choiceTexts;
		public AudioClip correctAudioClip, wrongAudioClip;

		/// <summary>
		/// Stays null until Refresh runs, which is why Update and OnDestroy check it.
		/// </summary>
		private Quest? _Quest;

		// 퀴즈 관련

		private int
			_AnswerCount,
			_AnswerIndex;

		/// <summary>
		/// Seconds spent on the current question, and the time limit. Any non-positive limit, such
		/// as the -1 that GameOver, Error and Clear set, pauses the timer in Update.
		/// </summary>
		private float
			_TimeoutDuration,
			_TimeoutDuration2;

		private System.Random?
			_Random;

		private bool
			_IsReceivedReward;

		[GalvoviaExecutionOrder]
		protected override void Awake()
		{
			base.Awake();

			for( int i = 0; i < choiceButtons.Length; ++i ) {
				// Copies the index so that each listener captures its own value instead of the
				// shared loop variable.
				int index = i;

				choiceButtons[i].onClick.AddListener(() => this.Choice_onClick(index));
			}

			// 버튼
			this.startButton.onClick.AddListener(this.StartButton_onClick);

			// 상수
			this._AnswerCount = 5;
			this._Random = new System.Random();
		}

		[GalvoviaExecutionOrder]
		private void OnDestroy()
		{
			if( this._Quest != null ) {
				this._Quest.Abort();
				this._Quest.complete -= this.Target_complete;
			}
		}

		[GalvoviaExecutionOrder]
		private void Update()
		{
			// 시간 제한 퀴즈
			if( this._Quest != null && this._TimeoutDuration2 > 0.0f ) {
				this._TimeoutDuration += Time.deltaTime;

				// The fraction of time left. For example, after 2 s of 5, t is 0.6 and the gauge
				// is 150 wide.
				float t = 1.0f - Mathf.Clamp01(this._TimeoutDuration / this._TimeoutDuration2);

				this.timeoutGaugeTransform!.sizeDelta = new Vector2(250.0f * t, 11.0f);

				if( this._TimeoutDuration >= this._TimeoutDuration2 ) {
					this._Quest.Cancel();
				}
			}
		}

		public void Refresh(Quest quest)
		{
			this._Quest = quest;
			this._Quest.complete += this.Target_complete;
			this._Quest.Reset();

			this.quizObject!.SetActive(true);
			this.messageObject!.SetActive(false);

			// Opens on the game-over message with the start button visible, so no question is
			// shown until the player presses start.
			this.GameOver();
		}

		private void BeginQuiz()
		{
			this.quizObject!.SetActive(true);
			this.messageObject!.SetActive(false);

			int
				a = 0,
				b = 0,
				answer = 0;

			string
				question = string.Empty;

			// 패턴
			int pattern = this._Random!.Next(3);

			switch( pattern ) {
				// 더하기
				case 0: {
					// Next's upper bound is exclusive, so the operands are 1 to 99 and the sums
					// range from 2 to 198.
					a = this._Random.Next(1, 100);
					b = this._Random.Next(1, 100);
					answer = (a + b);

					question = Messages.QuizAddition();
				}
				break;
				case 1: {
					int t1 = this._Random.Next(1, 100);
					int t2 = this._Random.Next(1, 100);

					// -이 나오지 않게
					a = Mathf.Max(t1, t2);
					b = Mathf.Min(t1, t2);
					answer = (a - b);

					question = Messages.QuizSubtraction();
				}
				break;
				case 2: {
					// The operands are 2 to 9, so the products range from 4 to 81.
					a = this._Random.Next(2, 10);
					b = this._Random.Next(2, 10);
					answer = (a * b);

					question = Messages.QuizMultiplication();
				}
				break;
			}

			this.questionText!.text = string.Format(Messages.QuizQuestionFormat(), a.ToString(), b.ToString(), question);
			// The first number in the point text is always the literal 1.
			this.pointText!.text = string.Format(Messages.QuizPointFormat(), (1).ToString(), this._AnswerCount.ToString());

			// 보기
			int[] patterns =
			{
				-10,
				-5,
				-4,
				-3,
				-2,
				-1,
				+1,
				+2,
				+3,
				+4,
				+5,
				+10
			};

			Randoms.Shuffle(this._Random, patterns);

			// After the shuffle, the first three of the twelve distinct, nonzero offsets make the
			// wrong choices, so the four values differ. For example, an answer of 42 with offsets
			// +3, -10 and +1 gives 45, 32, 43 and 42.
			int[] choices = new int[] { answer + patterns[ 0 ], answer + patterns[ 1 ], answer + patterns[ 2 ], answer };

			Randoms.Shuffle(this._Random, choices);

			// 정답
			this._AnswerIndex = -1;
			// Writes exactly four choice texts and records where the answer landed after the
			// shuffle.
			for( int i = 0; i < choices.Length; ++i ) {
				this.choiceTexts![i].text = choices[i].ToString();

				if( choices[i] == answer ) {
					this._AnswerIndex = i;
				}
			}

			// 타임오버 리셋
			this._TimeoutDuration = 0.0f;
			this._TimeoutDuration2 = 5.0f; // seconds
		}

		private void GameOver()
		{
			this.quizObject!.SetActive(false);
			this.messageObject!.SetActive(true);

			this.messageText!.text = Format.Apply(Messages.QuizGameOver(), this._AnswerCount);
			this.startButton!.gameObject.SetActive(true);

			this._TimeoutDuration2 = -1.0f;
		}

		private void Error()
		{
			this.quizObject!.SetActive(false);
			this.messageObject!.SetActive(true);

			this.messageText!.text = Format.Apply(Messages.QuizError());
			this.startButton!.gameObject.SetActive(false);

			this._TimeoutDuration2 = -1.0f;

			// 중복 실행 금지
			this._IsReceivedReward = true;
		}

		// 클리어
		private void Clear()
		{
			this.quizObject!.SetActive(false);
			this.messageObject!.SetActive(true);

			this.messageText!.text = Format.Apply(Messages.QuizClear());
			this.startButton!.gameObject.SetActive(false);

			this._TimeoutDuration2 = -1.0f;

			// 중복 실행 금지
			this._IsReceivedReward = true;
		}

		// 보기 선택
		private void Choice_onClick(int index)
		{
			// A correct pick only plays a sound; a wrong pick cancels the quest.
			if( this._AnswerIndex == index ) {
				Sound2D.Play(this.correctAudioClip!);
			}
			else {
				this._Quest!.Cancel();

				Sound2D.Play(this.wrongAudioClip!);
			}
		}

		// 퀘스트 완료
		private void Target_complete(object sender, StateEventArgs<QuestCompleteState> e)
		{
			// On a cancel, only error values none and timeOver show the error message; any other
			// value leaves the panel as it is.
			switch( e.state ) {
				// 완료
				case QuestCompleteState.complete: {
					this.Clear();

					this._Quest!.Complete();
					this._Quest.Cancel();
					break;
				}
				// 취소
				case QuestCompleteState.cancel: {
					if( e.error == QuestCompleteState.none || e.error == QuestCompleteState.timeOver ) {
						this.Error();
					}
					break;
				}
			}
		}

		public override void OnPointerClick(PointerEventData eventData)
		{
			// Clicks do nothing until Clear or Error has set the reward flag.
			if( this._IsReceivedReward ) {
				this.End();
			}
		}

		// 시작 버튼
		private void StartButton_onClick() => this.BeginQuiz();
	} // class QuizQuestInformationGUI
}
