/*
 * Lets a borderless form be resized by dragging near its bottom-right corner. Mouse handlers are
 * attached to the form and, recursively, to every child present at construction. A mouse-down
 * inside the corner zone records the offset to the corner, each move recomputes the form size from
 * the cursor, and mouse-up ends the drag. All positions use screen coordinates from
 * Control.MousePosition.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DesktopCapture.Infrastructure
{
	/// <summary>
	/// 枠のないフォームを、指定した角のドラッグで大きさ変更できるようにする
	/// </summary>
	internal class FormDragResizer
	{
		/// <summary>大きさを変更する角</summary>
		public enum ResizeDirection
		{
			/// <summary>右下</summary>
			Southeast,
		}

		private readonly Form _form;
		private readonly int _resizeAreaSize;

		/// <summary>ドラッグ開始時の、マウス位置から右下端までの距離 (ドラッグ中以外はnull)</summary>
		private Size? _dragOffset;

		/// <summary>大きさ変更を有効にするかどうか</summary>
		public bool Enable { get; set; } = true;

		/// <param name="form">対象のフォーム</param>
		/// <param name="direction">大きさを変更する角</param>
		/// <param name="resizeAreaSize">角からドラッグを受け付ける範囲(px)</param>
		public FormDragResizer(Form form, ResizeDirection direction, int resizeAreaSize)
		{
			_form = form;
			_resizeAreaSize = resizeAreaSize;
			// Only controls that already exist at this point get the handlers; children added
			// later do not start or follow drags.
			SetEvent(form);
		}

		/// <summary>フォームと子コントロールのマウスイベントを登録する</summary>
		private void SetEvent(Control control)
		{
			control.MouseDown += (sender, args) => MouseDown();
			control.MouseMove += (sender, args) => MouseMove((Control)sender);
			control.MouseUp += (sender, args) => _dragOffset = null;

			foreach (Control child in control.Controls)
			{
				SetEvent(child);
			}
		}

		/// <summary>マウス位置から右下端までの距離</summary>
		private Size DistanceToCorner()
		{
			var p = Control.MousePosition;
			// For example, a form with Right 800 and Bottom 600 and the mouse at (795, 590) gives
			// (5, 10).
			return new Size(_form.Right - p.X, _form.Bottom - p.Y);
		}

		/// <summary>マウス位置が右下の角の範囲内かどうか</summary>
		private bool IsInResizeArea()
		{
			var distance = DistanceToCorner();
			// The zone is a square of the given size inside the corner; with size 10, the distance
			// (5, 10) is inside and (5, 11) is not. Enable is checked only here, so a drag that
			// has already started continues even if Enable turns false.
			return Enable && distance.Width >= 0 && distance.Height >= 0 && distance.Width <= _resizeAreaSize && distance.Height <= _resizeAreaSize;
		}

		private void MouseDown()
		{
			if (IsInResizeArea())
			{
				_dragOffset = DistanceToCorner();
			}
		}

		private void MouseMove(Control control)
		{
			if (_dragOffset == null)
			{
				// When not dragging, the cursor of the control under the mouse shows the resize
				// arrow while it is over the corner zone.
				control.Cursor = IsInResizeArea() ? Cursors.SizeNWSE : Cursors.Default;
				return;
			}

			var p = Control.MousePosition;
			// Keeps the original distance between cursor and corner. With Left 100, Top 50, offset
			// (5, 10) and the mouse at (850, 640), the size becomes (755, 600).
			_form.Size = new Size(p.X - _form.Left + _dragOffset.Value.Width, p.Y - _form.Top + _dragOffset.Value.Height);
		}
	}
}
