using System;

namespace App.Engine.Events
{
    /// <summary>
    /// <see cref="E:App.Engine.Model.Crop.Changed"/>イベントで使用する情報を格納する場所を表す。
    /// </summary>
    public sealed class CropChangedEventArgs :
        EventArgs
    {
        #region インスタンス変数

        /// <summary>
        /// 変更の要求内容。
        /// </summary>
        public readonly WaterRequest Request;

        /// <summary>
        /// 変更前の完了予定日時。
        /// </summary>
        public readonly DateTime Start;

        /// <summary>
        /// 変更後の完了予定日時。
        /// </summary>
        public readonly DateTime End;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 指定した値を使用して、イベントデータクラスを初期化する。
        /// </summary>
        /// <param name="time">変更の要求内容。</param>
        /// <param name="beginAt">変更前の完了予定日時。</param>
        /// <param name="endAt">変更後の完了予定日時。</param>
        public CropChangedEventArgs(WaterRequest time, DateTime beginAt, DateTime endAt)
        {
            // Start is the completion time before watering and End the time after it. Both are
            // completion times, not planting times.
            this.Start = beginAt;
            this.End = endAt;
            this.Request = time;
        }

        #endregion
    }
}
