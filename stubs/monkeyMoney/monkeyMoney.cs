// Stand-in for the phone's native plug-in bridge: SMS, Alipay and YeePay billing, Umeng analytics and
// sharing, and the CGM leaderboard server. None can be had here. Every request is only recorded in
// `requests` and logged: billing never answers paid (no success callback is ever sent), the leaderboard
// server accepts requests and never answers, analytics and sharing do nothing else.
using System.Collections.Generic;
using UnityEngine;

public static class monkeyMoney
{
	/// <summary>Every request made, as "method(arg,arg)", oldest first.</summary>
	public static readonly List<string> requests = new List<string>();

	static void Request(string method, params string[] args)
	{
		string call = method + "(" + string.Join(",", args) + ")";
		requests.Add(call);
		Debug.Log("monkeyMoney stand-in: " + call);
	}

	public static void CGMRegUser() { Request("CGMRegUser"); }
	public static void CGMGetScore(string boardType) { Request("CGMGetScore", boardType); }
	public static void CGMUpdateScore(string level, string layer, string score) { Request("CGMUpdateScore", level, layer, score); }
	public static void CGMChangeNickNameUser(string nickName) { Request("CGMChangeNickNameUser", nickName); }
	public static void MobclickAgentEvent(string eventId) { Request("MobclickAgentEvent", eventId); }
	public static void UMShareAPP(string text) { Request("UMShareAPP", text); }
	public static void ShareQQkongjian(string text) { Request("ShareQQkongjian", text); }
	public static void ShareQQWeibo(string text) { Request("ShareQQWeibo", text); }
	public static void ShareWeibo(string text) { Request("ShareWeibo", text); }
	public static void buyOnSMS(string id, string desc, string price) { Request("buyOnSMS", id, desc, price); }
	public static void buyOnZAlipay(string id, string desc, string price) { Request("buyOnZAlipay", id, desc, price); }
	public static void buyOnZYeeBank(string id, string desc, string price) { Request("buyOnZYeeBank", id, desc, price); }
	public static void buyOnZYeeGame(string id, string desc, string price) { Request("buyOnZYeeGame", id, desc, price); }
	public static void buyOnZYeeMobile(string id, string desc, string price) { Request("buyOnZYeeMobile", id, desc, price); }
	public static void buyOnZClose() { Request("buyOnZClose"); }
}
