/*
 * Polls a DirectInput keyboard on a thread-pool timer and turns buffered F1–F12 presses and
 * releases into Windows Forms KeyDown and KeyUp events. The constructor acquires the device in
 * background, non-exclusive mode, so keys are read even when the window lacks focus. Start arms
 * the timer at PollingRate milliseconds and Stop disarms it. Each tick runs MainLoop, which reads
 * the buffered updates, maps them through CovertKey and raises the events on the timer thread.
 */
using NLog;
using System;
using System.Threading;
using SharpDX.DirectInput;
using AppKeys = System.Windows.Forms.Keys;
using System.Windows.Forms;

namespace DesktopCapture.Infrastructure
{
    class DirectInput : IDisposable
    {
        private static Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly global::SharpDX.DirectInput.DirectInput _nativeDirectInput;
        private readonly Keyboard _keyboard;
        private readonly System.Threading.Timer _timer;
        /// <summary>
        /// Guards MainLoop so that overlapping timer callbacks are skipped instead of running at
        /// the same time.
        /// </summary>
        private readonly object _lockObj = new object();

        public event KeyEventHandler KeyDownEvent;
        public event KeyEventHandler KeyUpEvent;

        /// <summary>
        /// Interval in milliseconds between polls; only Start reads it, so a change takes effect at
        /// the next Start.
        /// </summary>
        public int PollingRate { get; set; }

        public DirectInput(IntPtr topLevelFormHandle)
        {
            // キーボードデバイスの初期化
            _nativeDirectInput = new global::SharpDX.DirectInput.DirectInput();
            _keyboard = new Keyboard(_nativeDirectInput);
            _keyboard.SetCooperativeLevel(topLevelFormHandle, CooperativeLevel.Background | CooperativeLevel.NonExclusive);
            // The device keeps at most 16 key changes between two reads.
            _keyboard.Properties.BufferSize = 16;
            _keyboard.Acquire();

            // ポーリング間隔を設定
            PollingRate = 10;

            // ポーリングを行うタイマ処理起動設定
            _timer = new System.Threading.Timer(obj => MainLoop());
        }

        public void Start()
        {
            // The first tick fires at once, then every PollingRate ms; the default of 10 gives
            // about 100 polls per second.
            _timer.Change(0, this.PollingRate);
        }

        public void Stop()
        {
            _timer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        void MainLoop()
        {
            // 先行する処理の完了を待たずにMainLoopが呼び出された場合、処理抜け
            if (!Monitor.TryEnter(_lockObj, 0)) return;

            try
            {
                // 状態取得
                KeyboardUpdate[] states;
                try
                {
                    // データ取得
                    states = _keyboard.GetBufferedData();
                }
                catch (Exception)
                {
                    // データ取得に失敗した場合は、再AcquireしてRetry
                    try
                    {
                        // If this retry also fails, the tick ends quietly and the next tick tries
                        // again.
                        _keyboard.Acquire();
                        states = _keyboard.GetBufferedData();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }
                if (states == null) return;

                foreach (KeyboardUpdate state in states)
                {
                    if (state.Key == Key.Unknown) continue;

                    AppKeys key = CovertKey(state.Key);

                    // Only function keys get past this point, because CovertKey returns None for
                    // every other key.
                    if (key == AppKeys.None) { continue; }

                    // Updates are handled in buffer order, so a quick press and release within one
                    // poll still raises both events.
                    if (state.IsPressed)
                    {
                        Logger.Trace($"Pressed Function Key. Key={key}");
                        this.OnKeyDownEvent(key);
                    }
                    else if (state.IsReleased)
                    {
                        Logger.Trace($"Released Function Key. Key={key}");
                        this.OnKeyUpEvent(key);
                    }
                }
            }
            finally
            {
                Monitor.Exit(_lockObj);
            }
        }

        /// <summary>
        /// Maps F1–F12 one-to-one; any other key gives None, which MainLoop drops.
        /// </summary>
        private static AppKeys CovertKey(Key key)
        {
            switch (key)
            {
                case Key.F1: return AppKeys.F1;
                case Key.F2: return AppKeys.F2;
                case Key.F3: return AppKeys.F3;
                case Key.F4: return AppKeys.F4;
                case Key.F5: return AppKeys.F5;
                case Key.F6: return AppKeys.F6;
                case Key.F7: return AppKeys.F7;
                case Key.F8: return AppKeys.F8;
                case Key.F9: return AppKeys.F9;
                case Key.F10: return AppKeys.F10;
                case Key.F11: return AppKeys.F11;
                case Key.F12: return AppKeys.F12;
                default: return AppKeys.None;
            }
        }

        protected virtual void OnKeyDownEvent(Keys key)
        {
            if (KeyDownEvent != null)
            {
                Logger.Trace($"KeyDown from DirectInput. Key={key}");

                // Handlers run on the timer thread while _lockObj is held, so a slow handler holds
                // up the next poll.
                KeyDownEvent(this, new KeyEventArgs(key));
            }
        }

        protected virtual void OnKeyUpEvent(Keys key)
        {
            if (KeyUpEvent != null)
            {
                Logger.Trace($"KeyUp from DirectInput. Key={key}");

                KeyUpEvent(this, new KeyEventArgs(key));
            }
        }

        public void Dispose()
        {
            try
            {
                // Ticks are stopped before the device is disposed; a tick that is already running
                // may still finish.
                _timer.Change(Timeout.Infinite, Timeout.Infinite);

                _keyboard?.Dispose();
                _nativeDirectInput?.Dispose();
                _timer?.Dispose();
            }
            catch (Exception ex)
            {
                // Errors during teardown are only logged, not rethrown.
                Logger.Debug(ex);
            }
        }
    }
}
