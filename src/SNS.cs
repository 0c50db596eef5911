/*
 * Shares the player's record to Facebook and Twitter together with a screenshot. Facebook is
 * initialised in Start, and linkFacebook logs in if needed, then captures the screen at end of
 * frame and posts it with a message to me/photos. Twitter posts the file at screenshotFilename
 * with the same message, either at once when logged in or after the login event fires. The applied
 * flags make later share attempts show a popup instead, until renew clears them.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class SNS : MonoBehaviour {

	string lastResponse = string.Empty;
	public string ApiQuery = string.Empty;
	public bool appliedFacebook;
	public bool appliedTwitter;
	public static string screenshotFilename;
	public string RecordInt;
	public string inappType;
	public GameObject popupUI_;
	public string facebookLog;
	
	/// <summary>
	/// Set by OnInitComplete; linkFacebook logs this value but does not wait for it.
	/// </summary>
	bool isInit = false;
	void CallFBInit()
	{
		FB.Init(OnInitComplete,OnHideUnity, null);
	}
	
	void OnInitComplete()
	{
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
		isInit = true;
	}
	
	void OnHideUnity(bool isGameShown)
	{
		Debug.Log("Is game showing? " + isGameShown);
	}
	
	void CallFBLogin()
	{
		// Asks for email and publish permissions; the result arrives later in LoginCallback.
		FB.Login("email,publish_actions", LoginCallback);
	}
	
	void LoginCallback(FBResult result)
	{
		if (result.Error != null)
			lastResponse = "Error Response:\n" + result.Error;
		else if (!FB.IsLoggedIn)
		{
			lastResponse = "Login cancelled by Player";
		}
		else
		{
			lastResponse = "Login was successful!";
		}
		
	}
	
	/*
	 * 이는 페이스북 API에 게시글 올리는 코드.
	 * */
	void Callback (FBResult result) {
	    // A query containing "/picture" records success without the response text.
	    if (!string.IsNullOrEmpty(result.Error))
	     {
	         lastResponse = "Error Response:\n" + result.Error;
	     }
	     else if (!ApiQuery.Contains("/picture"))
	     {			lastResponse = "Success Response:\n" + result.Text;
	     }
	     else			lastResponse = "Success Response:\n";		}	
	
	/// <summary>
	///         이부분은 페이스북 TAKESCREENSHOT 코드
	///      </summary>
	/// <returns>The screenshot.</returns>
	IEnumerator TakeScreenshot()
	{
		// ReadPixels needs the frame to have finished rendering, which waiting for end of frame
		// ensures.
		yield return new WaitForEndOfFrame();
	
		var width = Screen.width;
		var height = Screen.height;
		var tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		byte[] screenshot = tex.EncodeToPNG();
		// The texture is destroyed right after encoding because only the PNG bytes are needed.
		Destroy(tex);
		
		var wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image", screenshot, "InteractiveConsole.png");		wwwForm.AddField("message", "검은복도의 "+ RecordInt + "의 최고 점수를 확인하세요!");

		FB.API("me/photos", Facebook.HttpMethod.POST, Callback, wwwForm);
		
		// appliedFacebook depends only on the login state at this moment, not on the outcome that
		// Callback later receives for the post.
		if(FB.IsLoggedIn){
			
				appliedFacebook = true;
					
		}
			
		
	}
	
	void Start () {
		screenshotFilename = Application.persistentDataPath + "/1.png";
		CallFBInit();
		
		TwitterAndroid.init( "TWITTER_CONSUMER_KEY", "TWITTER_CONSUMER_SECRET");
				
		appliedFacebook = false;
		
		appliedTwitter = false;
	}
	
	public void renew()
	{
		
		appliedFacebook = false;
		appliedTwitter = false;
		
		// File.Delete does not throw when the file is already missing.
		File.Delete(screenshotFilename);
		
	}
	
	void completionHandler( string error, object result )
		{
			if( error != null )
				Debug.LogError( error );
			else
				Prime31.Utils.logObject( result );
		}
	
	void OnEnable()
	{
		TwitterManager.loginSucceededEvent += loginSucceeded;
	}

	void OnDisable()
	{
		TwitterManager.loginSucceededEvent -= loginSucceeded;
	}
	
	public void linkFacebook(){
		
		
		Debug.Log("FB Init? : " + isInit);
		
		// Login is asynchronous, so the screenshot coroutine starts without waiting for it.
		if(!FB.IsLoggedIn){
			CallFBLogin();
		}
		
		if(!appliedFacebook){
			StartCoroutine( TakeScreenshot());
			
		}else{
			popupUI_.SetActive(true);
		}
		
	}
	
	public void linkTwitter(){
		if(!appliedTwitter){
			// ScreenShotTwitter is called right away; if the user is not yet logged in it does
			// nothing, and loginSucceeded repeats the post later.
			if(!TwitterAndroid.isLoggedIn()){TwitterAndroid.showLoginDialog();}
				ScreenShotTwitter();
		}else{
			popupUI_.SetActive(true);
		}
		
	}
	
	public void capture(){
		Application.CaptureScreenshot("1.png");
		Debug.Log("funny day");
	}
	
	public void ScreenShotTwitter(){

	if(TwitterAndroid.isLoggedIn())
			{
				facebookLog = "TW_ Upload";
				
				// ReadAllBytes throws if no file exists at screenshotFilename.
				byte[] screen1 = System.IO.File.ReadAllBytes(screenshotFilename);
				
				string message = "검은복도의 " + RecordInt + "의 최고 점수를 확인하세요!";
				TwitterAndroid.postStatusUpdate(message, screen1);
				// The share is marked applied as soon as the post is requested, without checking
				// its outcome.
				appliedTwitter = true;
			}
			
			
		}
	
	void loginSucceeded( string username )
		{
			Debug.Log( "loginSucceeded.  username: " + username );
			ScreenShotTwitter();
			
		}
	
	public void closePopUp(){
		popupUI_.SetActive(false);
	}
}
