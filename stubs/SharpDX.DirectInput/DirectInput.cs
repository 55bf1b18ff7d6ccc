// スタンドイン: DirectInput のキーボードデバイスの代わり。
// 本物のデバイスは読まず、このプログラムのウィンドウに届いたファンクションキーの押下・解放を
// IMessageFilter で受け取り、GetBufferedData のポーリングに合わせてバッファして渡す。
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SharpDX.DirectInput
{
    /// <summary>協調レベル</summary>
    [Flags]
    public enum CooperativeLevel
    {
        NonExclusive = 1,
        Background = 2,
    }

    /// <summary>キー (ファンクションキー以外は Unknown)</summary>
    public enum Key
    {
        Unknown,
        F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
    }

    /// <summary>キーボードの状態変化 1 件</summary>
    public class KeyboardUpdate
    {
        public Key Key { get; internal set; }
        public bool IsPressed { get; internal set; }
        public bool IsReleased => !IsPressed;
    }

    /// <summary>DirectInput 本体</summary>
    public class DirectInput : IDisposable
    {
        public void Dispose()
        {
        }
    }

    /// <summary>デバイスのプロパティ</summary>
    public class DeviceProperties
    {
        public int BufferSize { get; set; }
    }

    /// <summary>キーボードデバイス</summary>
    public class Keyboard : IMessageFilter, IDisposable
    {
        private const int WM_KEYDOWN = 0x100, WM_KEYUP = 0x101, WM_SYSKEYDOWN = 0x104, WM_SYSKEYUP = 0x105;

        private readonly Queue<KeyboardUpdate> _buffer = new Queue<KeyboardUpdate>();
        private bool _acquired;

        public DeviceProperties Properties { get; } = new DeviceProperties();

        public Keyboard(DirectInput directInput)
        {
        }

        /// <summary>
        /// SharpDX applies the window handle and cooperative level to the device, but this stub
        /// ignores both, so even with Background it sees only key messages that reach this
        /// process's message loop.
        /// </summary>
        public void SetCooperativeLevel(IntPtr handle, CooperativeLevel level)
        {
        }

        /// <summary>入力の受け取りを開始する</summary>
        public void Acquire()
        {
            if (_acquired) return;
            _acquired = true;
            Application.AddMessageFilter(this);
        }

        /// <summary>前回の呼び出しからバッファされた状態変化を取り出す</summary>
        public KeyboardUpdate[] GetBufferedData()
        {
            if (!_acquired) throw new InvalidOperationException("Acquire されていません");
            lock (_buffer)
            {
                var data = _buffer.ToArray();
                _buffer.Clear();
                return data;
            }
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_KEYDOWN && m.Msg != WM_KEYUP && m.Msg != WM_SYSKEYDOWN && m.Msg != WM_SYSKEYUP) return false;

            var keys = (Keys)((long)m.WParam & 0xFFFF);
            var pressed = m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN;
            // Any key other than F1 to F12 becomes Unknown here, whereas SharpDX reports each key
            // by its own code.
            var key = keys >= Keys.F1 && keys <= Keys.F12 ? Key.F1 + (keys - Keys.F1) : Key.Unknown;
            lock (_buffer)
            {
                // バッファが一杯の間は、それ以降の変化を捨てる
                if (_buffer.Count < Properties.BufferSize)
                {
                    _buffer.Enqueue(new KeyboardUpdate { Key = key, IsPressed = pressed });
                }
            }
            return false;
        }

        public void Dispose()
        {
            if (!_acquired) return;
            _acquired = false;
            Application.RemoveMessageFilter(this);
        }
    }
}
