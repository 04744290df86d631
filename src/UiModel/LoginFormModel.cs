/*
 * Backs the login form: it holds bindable ID and password text and button flags, checks both
 * fields locally, then asks ProtectServer to verify the login. Validate builds a new UserIdentity
 * from the typed text, and LoginAsync runs it before the server call. On success with response
 * code -2, the returned Html is passed to ImportKeys; a returned exception is rethrown, and any
 * other failure shows the server's message. UpdateUser stores an identity in the registry before
 * making it current.
 */
using zalvador.UiUtil;
using zalvador.Util;
using System;
using System.Reflection;
using zalvador.Ui;
using System.Threading.Tasks;
using System.Threading;
using System.Windows.Forms;

namespace zalvador.UiModel
{
	internal class LoginFormModel : ViewModelBase
	{
		#region Fields

		private readonly Control _parent;
		private string _title;
		private bool _loginEnabled;
		private bool _accountEnabled;

		private string _idText;
		private string _passwordText;

		private UserIdentity _user;

        public override string ToString()
        {
            return string.Format("{0}", _user);
        }

		public string Title
		{
			get { return _title; }
			set { SetProperty(ref _title, value); }
		}

		public bool LoginEnabled
		{
			get { return _loginEnabled; }
			set { SetProperty(ref _loginEnabled, value); }
		}

		public bool AccountEnabled
		{
			get { return _accountEnabled; }
			set { SetProperty(ref _accountEnabled, value); }
		}

		public string IdText
		{
			get { return _idText; }
			set { SetProperty(ref _idText, value); }
		}

		public string PasswordText
		{
			get { return _passwordText; }
			set { SetProperty(ref _passwordText, value); }
		}

		public UserIdentity User
		{
			get { return _user; }
		}

		#endregion

		#region Methods

		public LoginFormModel(Control parent, UserIdentity user)
		{
			_parent = parent;
			_user = user;
		}

        public override async Task StartAsync()
        {
            AccountEnabled = true;
            LoginEnabled = true;
            // The ID is prefilled only for a valid saved user; otherwise the box starts empty.
            IdText = _user.IsValid ? _user?.Id : "";
            SetUi();
        }

        private void SetUi()
		{
			if(_parent.InvokeRequired)
			{
				_parent.Invoke(new MethodInvoker(SetUi_Xthread));
				return;
			}
			SetUi_Xthread();
		}

		private void SetUi_Xthread()
		{
		}

		public void UpdateUser(UserIdentity user)
		{
			// Saved to the registry before the model switches to it, so an exception there leaves
			// the current user unchanged.
			user.SaveToRegistry();

			_user = user;
            SetUi();
        }

		public string ValidateId()
		{
			// Each validator returns an empty string when its field passes, otherwise the message
			// to show.
			if(m.IsValidEmail(IdText))
			{
				return "";
			}
			return "ID（メールアドレス）が入力されていません。";
		}

		public string ValidatePassword()
		{
			if(!string.IsNullOrWhiteSpace(PasswordText))
			{
				return "";
			}
			return "パスワードが入力されていません。";
		}

		public bool Validate()
		{
			if(!ValidateForm(_parent, new [] { ValidateId(), ValidatePassword() }))
			{
				return false;
			}
			// _user is replaced by the typed credentials before the server has checked them.
			_user = new UserIdentity(IdText, PasswordText);
			return _user.IsValid;
        }


		/// <summary>
		/// ログイン
		/// </summary>
		public async Task<bool> LoginAsync()
		{
			if(!Validate())
			{
				return false;
			}
            
			var result = await ProtectServer.VerifyLogin(IdText, PasswordText, CancellationToken.None);
			// Any valid result returns true whatever the response code; only code -2 also imports
			// keys.
			if(result.IsValid)
			{//success
				if(result.ResponseCode == -2)
				{
					_user.ImportKeys(result.Html);
				}
				return true;
			}
            else if (result.Exception != null)
            {
                //ログインに失敗した
                throw result.Exception;
            }
			else
			{
				MessageDialogForm.ShowDialog(_parent, result.Html, MessageBoxButtons.OK);
				return false;
			}
		}
        private CancellationTokenSource _cts;

        public override void Dispose()
        {
            base.Dispose();
            _cts?.Dispose();
            _cts = null;
        }
        #endregion

    }
}
