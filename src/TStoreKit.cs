/*
 * Connects a Unity game to an Android in-app purchase library. The public methods get the current
 * Android activity through UnityPlayer and call a named Java method on it, passing a product
 * number where one is needed. Results come back later as Unity messages to the private OnTStore
 * methods. These parse any JSON payload with LitJson into TStore types and raise the matching C#
 * event only when it has subscribers. Start calls InitIAP when the component starts, and any
 * exception from a Java call is reported as a stack trace through OnLog rather than thrown.
 */
using UnityEngine;
using LitJson;
using System;

/// <summary>
/// The OnTStore methods have no callers in C# and are reached by name from Java via
/// UnitySendMessage, so renaming one, or the GameObject this sits on, cuts off that callback.
/// </summary>
public class TStoreKit : MonoBehaviour {

	public event Action<string> OnTest;
	public event Action OnItemQueryComplete;
	public event Action OnItemPurchaseComplete;
	public event Action<TStore.Item[]> OnWholeQuery;
	public event Action<TStore.ItemUse> OnItemUseQuery;
	public event Action<TStore.ItemAuthInfo> OnItemAuthInfo;
	public event Action OnDlgError;
	public event Action OnDlgPurchaseCancel;
	public event Action<TStore.Error> OnError;
	public event Action OnDlgAutoPurchaseInfoCancel;
	public event Action OnJoinDialogCancel;
	public event Action OnPurchaseDismiss;
	
	public event Action OnInitialize;
	public event Action<String> OnLog;

	
	void Start()
	{
		InitIAP();
	}

	public void InitIAP()
	{
		try {
			// 프로세스 시작시 1회 호출 필수 (init 메소드 사용)
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) {
			
				// The Java method is called with no arguments; it is looked up by the name given
				// here.
				activity.Call ("_initAPLib");
			}
			
		} catch (Exception ex) {
			// Only the stack trace is forwarded, not the message, and with no OnLog subscriber the
			// failure is not reported anywhere.
			OnTStoreLog ( ex.StackTrace);
		}
	}
	
	public void popPurchaseDlg(int productNo)
	{
		try {
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) {
			
				// productNo goes to Java as an int argument; the purchase result arrives later
				// through OnTStoreItemPurchaseComplete, OnTStoreDlgPurchaseCancel or
				// OnTStoreError.
				activity.Call ("_popPurchaseDlg",productNo);
			}
		} catch (Exception ex) {
			OnTStoreLog(ex.StackTrace);
		}

	}
	
	public void sendItemAuth(int productNo)
	{
		try {
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) {

				activity.Call ("_sendItemAuth",productNo);
			}
		} catch (Exception ex) {
			OnTStoreLog(ex.StackTrace);
		}
	}
	
	public void sendItemWholeAuth()
	{
		try {
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) {

				activity.Call ("_sendItemWholeAuth");
			}
		} catch (Exception ex) {
			OnTStoreLog (ex.StackTrace);
		}
	}
	
	public void sendItemUse(int productNo)
	{
		try {
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) {

				activity.Call ("_sendItemUse",productNo);
			}
			
		} catch (Exception ex) {
			OnTStoreLog(ex.StackTrace);
		}
	}
	
	public void sendTest()
	{
		try {
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) {
		
				activity.Call("_sendTest");
			}
			
		} catch (Exception ex) {
			OnTStoreLog (ex.StackTrace);
		}
	}
	
	// Java -> Unity 호출
	// 끝에 "/n/r"를 붙이는 이유는 자바쪽에서 UnitySendMessage가 빈 값을 허락하지 않기 때문임
	void OnTStoreTest( string test ){
		// Subscribers receive the Java string with Environment.NewLine appended.
		if (OnTest != null) OnTest (test + Environment.NewLine);
	}
	
	void OnTStoreItemQueryComplete(){
		if (OnItemQueryComplete != null) OnItemQueryComplete ();
	}
	
	void OnTStoreItemPurchaseComplete(){
		if (OnItemPurchaseComplete != null) OnItemPurchaseComplete ();
	}

	void OnTStoreWholeQuery( string items ){
		// The JSON is mapped onto WholeQuery, and only its items array reaches subscribers; a null
		// result raises nothing.
		TStore.WholeQuery wholeQuery = JsonMapper.ToObject<TStore.WholeQuery> (items);
		if (wholeQuery == null) return;
		if (OnWholeQuery != null) OnWholeQuery(wholeQuery.items);
	}
	
	void OnTStoreItemUseQuery( string item ){
		TStore.ItemUse itemUse = JsonMapper.ToObject<TStore.ItemUse> (item);
		if (itemUse == null) return;
		if (OnItemUseQuery != null) OnItemUseQuery(itemUse);
	}

	void OnTStoreItemAuthInfo( string itemAuth){
		TStore.ItemAuthInfo itemAuthInfo = JsonMapper.ToObject<TStore.ItemAuthInfo> (itemAuth);
		// Unlike the other parsing callbacks, this one has no null check, so subscribers can
		// receive null.
		if (OnItemAuthInfo != null) OnItemAuthInfo(itemAuthInfo);
	}
	
	void OnTStoreDlgError(){
		if (OnDlgError != null) OnDlgError ();
	}
	
	void OnTStoreDlgPurchaseCancel(){
		if (OnDlgPurchaseCancel != null) OnDlgPurchaseCancel ();
	}

	void OnTStoreError(string error){
		// The error payload is JSON mapped onto TStore.Error; a null result is dropped before
		// OnError.
		TStore.Error code = JsonMapper.ToObject<TStore.Error> (error);
		if (code == null) return;
		if (OnError != null) OnError (code);
	}
	
	void OnTStoreDlgAutoPurchaseInfoCancel(){
		if (OnDlgAutoPurchaseInfoCancel != null) OnDlgAutoPurchaseInfoCancel ();
	}
	
	void OnTStoreJoinDialogCancel(){
		if (OnJoinDialogCancel != null) OnJoinDialogCancel ();
	}
	
	void OnTStorePurchaseDismiss(){
		if (OnPurchaseDismiss != null) OnPurchaseDismiss ();
	}

	void OnTStoreInitialize(){
		if (OnInitialize != null) OnInitialize ();
	}

	/// <summary>
	/// Both Java log messages and exception stack traces caught by the request methods come through
	/// here.
	/// </summary>
	void OnTStoreLog(String log){
		if (OnLog != null) OnLog (log);
	}
}
