// Stands in for the T store billing plug-in (Java, on the Android activity) that TStoreKit calls through
// UnityPlayer.currentActivity. As the real one answers through UnitySendMessage(object, "OnTStore...", message),
// it sends each answer (JSON where there is data) to the scene's object named ObjectName, a frame or two later,
// on the main thread. It answers an unpaid user (a purchase is cancelled, nothing is owned) unless a test sets Paid.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class TStoreBillingHost
{
	public static bool Paid;
	public static string ObjectName = "TStoreKit";

	static readonly Dictionary<int, int> _owned = new Dictionary<int, int>();
	static readonly List<(int frame, string method, string message)> _answers = new List<(int, string, string)>();
	static int _frame;
	const string SenderName = "[TStore billing]";

	public static void Reset()
	{
		Paid = false;
		ObjectName = "TStoreKit";
		_owned.Clear();
		_answers.Clear();
	}

	internal static void Call(string method, object[] args)
	{
		int productNo = args.Length > 0 ? (int)args[0] : 0;
		_owned.TryGetValue(productNo, out int count);
		switch (method)
		{
			case "_initAPLib": Answer("OnTStoreInitialize", null); break;
			case "_sendTest": Answer("OnTStoreTest", "test"); break;
			case "_popPurchaseDlg":
				if (Paid) { _owned[productNo] = count + 1; Answer("OnTStoreItemPurchaseComplete", null); }
				else Answer("OnTStoreDlgPurchaseCancel", null);
				Answer("OnTStorePurchaseDismiss", null);
				break;
			case "_sendItemAuth":
				Answer("OnTStoreItemAuthInfo", ItemJson(productNo, count));
				Answer("OnTStoreItemQueryComplete", null);
				break;
			case "_sendItemWholeAuth":
				Answer("OnTStoreWholeQuery", "{\"items\":[" + string.Join(",", _owned.Where(o => o.Value > 0).Select(o => ItemJson(o.Key, o.Value))) + "]}");
				Answer("OnTStoreItemQueryComplete", null);
				break;
			case "_sendItemUse":
				if (count == 0) { Answer("OnTStoreError", "{\"code\":1,\"message\":\"item " + productNo + " not owned\"}"); break; }
				_owned[productNo] = count - 1;
				Answer("OnTStoreItemUseQuery", ItemJson(productNo, count - 1));
				break;
			default: throw new Exception("java.lang.NoSuchMethodError: " + method);
		}
	}

	static string ItemJson(int productNo, int count)
	{
		return "{\"pid\":\"" + productNo + "\",\"count\":" + count + "}";
	}

	static void Answer(string method, string message)
	{
		_answers.Add((_frame, method, message));
		if (GameObject.Find(SenderName) == null) new GameObject(SenderName).AddComponent<Sender>();
	}

	// Sends the answers queued before its previous Update, so that each arrives at a later frame than its call.
	class Sender : MonoBehaviour
	{
		void Update()
		{
			_frame++;
			foreach (var answer in _answers.Where(a => a.frame < _frame - 1).ToList())
			{
				_answers.Remove(answer);
				GameObject target = GameObject.Find(ObjectName);
				if (target == null) Debug.LogWarning("UnitySendMessage: object " + ObjectName + " not found");
				else if (answer.message == null) target.SendMessage(answer.method);
				else target.SendMessage(answer.method, answer.message);
			}
		}
	}
}
