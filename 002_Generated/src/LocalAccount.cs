/*
 * Login dialog that fills its account and password fields from PlayerPrefs and keeps edited values
 * in static fields. Login saves the values back to PlayerPrefs, hides the dialog and passes them
 * to OnClose; Cancel only hides it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LocalAccount : MonoBehaviour
{
	[HideInInspector]
	public static string Account;

	[HideInInspector]
	public static string Passwords;

	[SerializeField]
	private InputField AccountField;

	[SerializeField]
	private InputField PasswordField;

	[SerializeField]
	private Button _btnLogin;

	[SerializeField]
	private Button _btnCancel;

	[HideInInspector]
	public Action<string, string> OnClose;

	private void Start()
	{
		// Values are copied only when editing ends, so the statics hold the last committed text,
		// and every instance shares them.
		AccountField.onEndEdit.AddListener(delegate(string s)
		{
			Account = s;
		});
		PasswordField.onEndEdit.AddListener(delegate(string s)
		{
			Passwords = s;
		});
		Account = PlayerPrefs.GetString("loginName");
		Passwords = PlayerPrefs.GetString("loginPasswords");
		if (Account != null)
		{
			AccountField.text = Account;
		}
		if (Passwords != null)
		{
			PasswordField.text = Passwords;
		}
		_btnLogin.onClick.AddListener(delegate
		{
			base.gameObject.SetActive(false);
			PlayerPrefs.SetString("loginName", Account);
			PlayerPrefs.SetString("loginPasswords", Passwords);
			if (OnClose != null)
			{
				OnClose(Account, Passwords);
			}
		});
		_btnCancel.onClick.AddListener(delegate
		{
			base.gameObject.SetActive(false);
		});
	}
}
