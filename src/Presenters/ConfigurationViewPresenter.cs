/*
 * Edits the application's settings in a dialog: loads a Configuration through the XML serializer
 * when the view is shown, puts its values into the controls, and builds a new Configuration from
 * the controls when OK is pressed. The constructor fills the combo box lists before it wires the
 * event handlers, so the lists are ready when the Load handler later selects values in them.
 * Nothing is written to disk except through OkButtonClicked, and only after validation passes.
 * Cancel and the reset button change no file.
 */
using DesktopCapture.Attributes;
using DesktopCapture.Controls;
using DesktopCapture.Entity;
using DesktopCapture.Enums;
using DesktopCapture.Infrastructure;
using DesktopCapture.Views;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DesktopCapture.Presenters
{
    internal class ConfigurationViewPresenter
    {
        private readonly ConfigurationView _view;
        /// <summary>
        /// Used for both reading the settings when the view loads and writing them when OK is
        /// pressed.
        /// </summary>
        private readonly CustomXmlSerializer<Configuration> _xmlSerializer;
        private static Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// ビューを指定してビルドする
        /// </summary>
        /// <param name="view">設定ビュー</param>
        /// <param name="xmlSerializer">xmlシリアライザ</param>
        public ConfigurationViewPresenter(ConfigurationView view, CustomXmlSerializer<Configuration> xmlSerializer)
        {
            _view = view;
            _xmlSerializer = xmlSerializer;
            InitializeView();
            SetEvent();
        }

        /// <summary>
        /// Viewを初期化する
        /// </summary>
        private void InitializeView()
        {
            _view.CmbCursor.DataSource = EnumDisplayAttribute.GetDisplayNames<CursorDisplay>().ToList();
            _view.CmbVideoFormat.DataSource = EnumDisplayAttribute.GetDisplayNames<VideoFormat>().ToList();
            // Range(15, 46) yields the 46 integers 15 through 60, listed from 60 down to 15. Each
            // entry pairs the number with its text, and CreateConfiguration casts SelectedValue
            // straight to int, so the selected value must be the int key.
            _view.CmbVideoFps.DataSource = Enumerable.Range(15, 46).OrderByDescending(i => i).ToDictionary(i => i, i => i.ToString()).ToList();

            // Each of the eight key-binding boxes gets its own list from a separate ToList call.
            // In WinForms, boxes bound to one shared list instance share a position, so picking a
            // key in one box would move the others.
            foreach (CustomCombbox comboBox in new[] {
                        _view.CmbKeyBindCloseApp,
                        _view.CmbKeyBindFullScreen,
                        _view.CmbKeyBindMinimumWindow,
                        _view.CmbKeyBindOpenOutputDir,
                        _view.CmbKeyBindPause,
                        _view.CmbKeyBindRecStart,
                        _view.CmbKeyBindRecStop,
                        _view.CmbKeyBindShowSettingView,
                    })
            {
                comboBox.DataSource = EnumDisplayAttribute.GetDisplayNames<FunctionKey>().ToList();
            }
        }

        /// <summary>
        /// Viewのイベントを設定する
        /// </summary>
        private void SetEvent()
        {
            _view.Load += (object sender, EventArgs args) => LoadView();
            _view.BtnOk.Click += (sender, args) => OkButtonClicked();
            _view.BtnCancel.Click += (sender, args) => CancelButtonClicked();
            _view.BtnInitialize.Click += (sender, args) => InitializeConfButtonClicked();
            _view.BtnOutputDirectory.Click += (sender, args) => OutputDirectoryButtonClicked();
            // The timer fields are editable only while the timer checkbox is ticked;
            // ApplyConfiguration sets Checked, which brings the panel in line with the loaded
            // setting when the value changes.
            _view.ChkRecTime.CheckedChanged += (_, __) => _view.RecTimePanel.Enabled = _view.ChkRecTime.Checked;
            // Clearing the box leaves Value unchanged, so the text is put back to "0"; this stops the
            // field from being saved looking empty while Value still holds a number. Typed digits
            // are kept.
            _view.NudRecHour.TextChanged += (_, __) => { if (string.IsNullOrEmpty(_view.NudRecHour.Text)) _view.NudRecHour.Text = "0"; };
            _view.NudRecMinute.TextChanged += (_, __) => { if (string.IsNullOrEmpty(_view.NudRecMinute.Text)) _view.NudRecMinute.Text = "0"; };
            _view.NudRecSec.TextChanged += (_, __) => { if (string.IsNullOrEmpty(_view.NudRecSec.Text)) _view.NudRecSec.Text = "0"; };
        }

        /// <summary>
        /// Viewを読み込む
        /// </summary>
        private void LoadView()
        {
            // Runs on the form's Load event, after the constructor has filled the combo lists, so
            // the SelectedValue assignments find matching items.
            ApplyConfiguration(LoadConfiguration());
        }

        /// <summary>
        /// 設定情報を読み込む
        /// </summary>
        /// <returns>設定情報</returns>
        private Configuration LoadConfiguration()
        {
            try
            {
                Logger.Info("設定の読込を開始します");
                // Any exception from reading the file is handled below, not passed to the caller.
                return _xmlSerializer.Deseriaize();
            }
            catch (Exception e)
            {
                // A failed read is logged and a default Configuration is used so the dialog still
                // opens; the file itself is not touched until OK is pressed.
                Logger.Error(e, "設定の読込に失敗しました。");
                //立ち上がらないと困るのでデフォルト
                return new Configuration();
            }
        }

        /// <summary>
        /// ＯＫボタンが押された時の処理
        /// </summary>
        private void OkButtonClicked()
        {
            // Validation runs before saving, so an invalid timer setting is never written. Only
            // ApplicationException is caught here, which is what ValidateConfiguration throws; the
            // dialog then stays open with the message shown. Any other exception, such as one
            // raised while serializing, is not handled in this method.
            try
            {
                //バリデーション
                ValidateConfiguration();
                //保存処理
                Logger.Info("設定情報をファイルに保存します");
                _xmlSerializer.Serialize(CreateConfiguration());
                //見た目の処理
                _view.DialogResult = DialogResult.OK;
                _view.Close();
            }
            catch (ApplicationException e)
            {
                MessageBox.Show(_view,
                    e.Message,
                    "REC",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
            }

        }

        /// <summary>
        /// キャンセルボタンが押された時の処理
        /// </summary>
        private void CancelButtonClicked()
        {
            // Closes without writing anything, so edits made in the dialog, including a reset to
            // defaults, are dropped.
            _view.DialogResult = DialogResult.Cancel;
            _view.Close();
        }

        /// <summary>
        /// 初期化不ボタンが押された時の処理
        /// </summary>
        private void InitializeConfButtonClicked()
        {

            // Anything other than OK in the confirmation box leaves the current control values as
            // they are.
            if (MessageBox.Show(_view, "初期設定に戻しますがよろしいですか？",
                "確認画面", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) != DialogResult.OK)
            {
                return;
            }
            Logger.Info("設定を初期設定に戻します。");
            // Only the controls are reset to a default Configuration; the file keeps the old
            // settings until OK saves them.
            ApplyConfiguration(new Configuration());
        }
        /// <summary>
        /// 出力先ディレクトリボタンが押された時の処理
        /// </summary>
        private void OutputDirectoryButtonClicked()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = "動画の保存先を選択してください";
                // The dialog opens at the folder currently in the text box; if the user cancels,
                // the text stays unchanged.
                dialog.SelectedPath = _view.TxtOutputDirectory.Text;
                if (dialog.ShowDialog(_view) == DialogResult.OK)
                {
                    _view.TxtOutputDirectory.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// 設定情報をビューに適応する
        /// </summary>
        /// <param name="conf">設定情報</param>
        private void ApplyConfiguration(Configuration conf)
        {
            //動画品質
            _view.CmbCursor.SelectedValue = conf.RecCursor;
            _view.CmbVideoFormat.SelectedValue = conf.VideoFormat;
            _view.CmbVideoFps.SelectedValue = conf.VideoFrameRate;
            // NumericUpDown throws ArgumentOutOfRangeException when Value is set outside its
            // Minimum to Maximum range, so a stored bitrate or timer value beyond the control's
            // limits fails here.
            _view.NudVideoBitrate.Value = conf.VideoBitrate;
            _view.TxtOutputDirectory.Text = conf.OutputDirectory;
            //表示設定
            _view.ChkTopMost.Checked = conf.TopMost;
            //キーバインド
            _view.CmbKeyBindRecStart.SelectedValue = conf.RecStartKey;
            _view.CmbKeyBindPause.SelectedValue = conf.PauseKey;
            _view.CmbKeyBindRecStop.SelectedValue = conf.RecStopKey;
            _view.CmbKeyBindFullScreen.SelectedValue = conf.FullScreenKey;
            _view.CmbKeyBindShowSettingView.SelectedValue = conf.SettingKey;
            _view.CmbKeyBindOpenOutputDir.SelectedValue = conf.OpenOutputDirectoryKey;
            _view.CmbKeyBindMinimumWindow.SelectedValue = conf.MinimumWindowKey;
            _view.CmbKeyBindCloseApp.SelectedValue = conf.CloseAppKey;
            //録画動作
            _view.ChkRecTime.Checked = conf.UseRecTimer;
            _view.NudRecHour.Value = conf.RecTimerSetting.Hour;
            _view.NudRecMinute.Value = conf.RecTimerSetting.Minute;
            _view.NudRecSec.Value = conf.RecTimerSetting.Second;
            //制限付き版
            _view.txtAppAuthID.Text = conf.ApplicationAuthentication?.Id;
            _view.txtAppAuthPassword.Text = conf.ApplicationAuthentication?.Password;
        }

        /// <summary>
        /// ビューから設定情報を作成する
        /// </summary>
        /// <returns>設定情報</returns>
        private Configuration CreateConfiguration()
        {
            // Builds a fresh Configuration from the controls. Casting SelectedValue to the enum or
            // int types depends on each combo's value being the enum or int key from
            // InitializeView. The NumericUpDown decimals are cast to int, which drops any
            // fraction.
            return new Configuration
            {
                //動画品質
                RecCursor = (CursorDisplay)_view.CmbCursor.SelectedValue,
                VideoFormat = (VideoFormat)_view.CmbVideoFormat.SelectedValue,
                VideoFrameRate = (int)_view.CmbVideoFps.SelectedValue,
                VideoBitrate = (int)_view.NudVideoBitrate.Value,
                OutputDirectory = _view.TxtOutputDirectory.Text,
                //表示設定
                TopMost = _view.ChkTopMost.Checked,
                //キーバインド
                RecStartKey = (FunctionKey)_view.CmbKeyBindRecStart.SelectedValue,
                PauseKey = (FunctionKey)_view.CmbKeyBindPause.SelectedValue,
                RecStopKey = (FunctionKey)_view.CmbKeyBindRecStop.SelectedValue,
                FullScreenKey = (FunctionKey)_view.CmbKeyBindFullScreen.SelectedValue,
                SettingKey = (FunctionKey)_view.CmbKeyBindShowSettingView.SelectedValue,
                OpenOutputDirectoryKey = (FunctionKey)_view.CmbKeyBindOpenOutputDir.SelectedValue,
                MinimumWindowKey = (FunctionKey)_view.CmbKeyBindMinimumWindow.SelectedValue,
                CloseAppKey = (FunctionKey)_view.CmbKeyBindCloseApp.SelectedValue,
                //録画動作
                UseRecTimer = _view.ChkRecTime.Checked,
                RecTimerSetting = new RecTimeSpan((int)_view.NudRecHour.Value, (int)_view.NudRecMinute.Value, (int)_view.NudRecSec.Value),
                //制限付き版
                ApplicationAuthentication = new AuthenticationInfo
                {
                    Id = _view.txtAppAuthID.Text,
                    Password = _view.txtAppAuthPassword.Text,
                },
            };
        }

        /// <summary>
        /// ビューの情報のバリデーション
        /// </summary>
        private void ValidateConfiguration()
        {
            // Only a timer that is switched on with all three fields at zero is rejected. For
            // example, checked with 0:00:00 throws; checked with 0:00:05 passes; unchecked with
            // 0:00:00 also passes.
            if (_view.ChkRecTime.Checked && _view.NudRecHour.Value == decimal.Zero && _view.NudRecMinute.Value == decimal.Zero && _view.NudRecSec.Value == decimal.Zero)
            {
                throw new ApplicationException("録画時間を設定して下さい。");
            }
        }

        /// <summary>
        /// マイクデバイスのリストを取得する
        /// </summary>
        /// <returns>マイクデバイスリスト</returns>
        private List<KeyValuePair<string, string>> GetMicDevices()
        {
            // The first entry is the "利用しない" option, so the list always holds at least one item.
            var devices = new Dictionary<string, string> { { string.Empty, "利用しない" } };
            try
            {
                // Each name from Ffmpeg.GetInputAudioDeviceList is used as both key and display
                // text.
                foreach (string device in Ffmpeg.GetInputAudioDeviceList())
                {
                    // The device named "virtual-audio-capturer" is left out of the list; the
                    // comparison ignores case.
                    if (!string.Equals(device, "virtual-audio-capturer", StringComparison.InvariantCultureIgnoreCase))
                    {
                        devices.Add(device, device);
                    }
                }
            }
            catch
            {
            }
            // The dictionary becomes a list of key/value pairs, in the form the other combo boxes
            // in this class are given as a DataSource.
            return devices.ToList();
        }
    }
}
