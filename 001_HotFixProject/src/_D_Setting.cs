/*
 * Builds the settings menu, which is not full screen: a live server clock, buttons that open
 * sub-dialogs, external pages or customer service, and a logout entry. OnCreate runs InitUi,
 * InitButtons and InitEvents once. InitUi decides which buttons are visible from platform and
 * server flags, InitButtons wires each click, and InitEvents hooks the per-second clock and push
 * notifications. The contact red point is shared state: a push with opcode 2039 shows it and flags
 * the main menu, and clicking contact hides both again.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;


public class _D_Setting : Dialog
{

	private Text _textTime;
	private Button _btnAccount;
	private Button _btnServer;
	private Button _btnLanguage;
	private Button _btnOption;
	private Button _btnPush;
	private Button _btnCdk;
	private Button _btnContact;
	private Image _contactRedPoint;
	private Button _btnContract;
	private Button _btnPolicy;
	private Button _btnLogout;
	

	

	public override bool IsFullScreen()
	{
		return false;
	}

	public override bool NeedBlurBackground()
	{
		return false;
	}

	protected override void InitRef()
	{
		_textTime = transform.FindText("Text/Text");
		// Buttons are bound to numbered children of the scroll content; children 06 and 09 are not
		// bound here.
		_btnAccount = transform.FindButton("Scroll View/Viewport/Content/01");
		_btnServer = transform.FindButton("Scroll View/Viewport/Content/02");
		_btnLanguage = transform.FindButton("Scroll View/Viewport/Content/03");
		_btnOption = transform.FindButton("Scroll View/Viewport/Content/04");
		_btnPush = transform.FindButton("Scroll View/Viewport/Content/05");
		_btnCdk = transform.FindButton("Scroll View/Viewport/Content/07");
		_btnContact = transform.FindButton("Scroll View/Viewport/Content/08");
		_contactRedPoint = transform.FindImage("Scroll View/Viewport/Content/08/RedPoint");
		_btnPolicy = transform.FindButton("Scroll View/Viewport/Content/10");
		_btnContract = transform.FindButton("Scroll View/Viewport/Content/11");
		_btnLogout = transform.FindButton("Scroll View/Viewport/Content/12");
	}

	protected override void OnCreate()
	{
        InitUi();
		InitButtons();
		InitEvents();
	}

    private void InitUi()
    {
        // The account entry is visible only when the platform SDK reports an overseas build.
        _btnAccount.gameObject.SetActive(PlatformSdk.GetInstance().IsOversea());

        // The red point starts hidden and is shown only by a later push event.
        _contactRedPoint.gameObject.SetActive(false);

        // Each of the three optional entries is shown only when its server flag equals exactly 1;
        // any other value hides it.
        main.GetModule<ServerInfoOpen>().GetOrRequest(data => {
            _btnCdk.gameObject.SetActive(data.cdkey_open == 1);  
            _btnPolicy.gameObject.SetActive(data.policy_open==1); 
            _btnContract.gameObject.SetActive(data.contract_open==1); 
        });
    }

    private void InitButtons()
	{
		_btnAccount.onClick.AddListener(() =>
		{
            DialogManager.Show<_D_Account>().OnShow();
		});

		_btnServer.onClick.AddListener(() =>
		{
			DialogManager.Show<_D_ServerList>().OnShowInGame();
		});

		_btnLanguage.onClick.AddListener(() =>
		{
            DialogManager.Show<_D_Language>();
		});

		_btnOption.onClick.AddListener(() =>
		{
			DialogManager.Show<_D_Options>();
		});

		_btnPush.onClick.AddListener(() =>
		{
			DialogManager.Show<_D_PushSetting>();
		});

		_btnCdk.onClick.AddListener(() =>
		{
            DialogManager.Show<_D_Cdkey>().OnShow();
        });

		_btnContact.onClick.AddListener(() =>
		{
            var method = "getUserPayfeeSum";
            var args = Json.ToJsonString(User.Uid);
            // Customer service is opened only after this RPC returns, and its string result is
            // passed into the service data.
            Rpc.SendWithTouchBlocking<string>(method, args, (total_fee)=>
			{
                PlatformSdk.GetInstance().OpenCustomerService(SdkHelper.CreateCustomServiceData(total_fee));
			});

            // The red point is cleared on click at once, without waiting for the RPC result. False
            // is passed to the main menu's ResetRedPointSet, the mirror of the true sent by
            // OnEventPush.
            _contactRedPoint.gameObject.SetActive(false);
            main.GetModule<_MainMenu>().ResetRedPointSet(false);
        });

		_btnPolicy.onClick.AddListener(() =>
		{
			// Opens the policy page in the system browser through Application.OpenURL.
			Application.OpenURL("http://www.studio.example/company/policy.html");
		});
		
		_btnContract.onClick.AddListener(() =>
		{
			Application.OpenURL("http://www.studio.example/company/terms.html");
		});

		_btnLogout.onClick.AddListener(() =>
		{
			if (Game.Instance.CurrentGameState == GameState.Lobby) // currently, it's only allowed at lobby
			{	
                // In any other game state the click is ignored without a message.
                Game.Instance.ReLogin(true);
			}
		});
	}

	private void InitEvents()
	{
		// The clock text stays unchanged until the first tick, because UpdateTime is not called
		// directly here.
		TimeManager.Instance.TimePassSecond += UpdateTime;
        // 注册 自定义推送事件
        EventCenter.Instance.Push.AddListener(OnEventPush);
	}


	private void UpdateTime(long stamp)
	{
		var datetime = TimeManager.ToServerDateTime(stamp);
		// The pattern goes through Lang.Get so a language can change the layout. The default pads
		// the year to four digits and each other field to two, so month 3 becomes 03.
		var text = Lang.Get("{0:0000}-{1:00}-{2:00} {3:00}:{4:00}:{5:00}");
		_textTime.text = string.Format(text,
			datetime.Year,
			datetime.Month,
			datetime.Day,
			datetime.Hour,
			datetime.Minute,
			datetime.Second);
	}

    // 监听推送通知
    void OnEventPush(int opcode, string data){
        // Only opcode 2039 is handled; every other opcode is ignored.
        switch (opcode){
            case 2039:
                _contactRedPoint.gameObject.SetActive(true);
                main.GetModule<_MainMenu>().ResetRedPointSet(true);
                break;
        }
    }

    
}
