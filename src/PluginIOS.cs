using UnityEngine;
using System.Runtime.InteropServices;

public class PluginIOS
{
#if UNITY_IPHONE

		[DllImport ("__Internal")]
		private static extern void _GetUDID ();
		
		public static void GetUDID ()
		{
			_GetUDID ();
		}
		
		[DllImport ("__Internal")]
		private static extern void _MacAddress ();
		
		public static void MacAddress ()
		{
			_MacAddress ();
		}
		
		[DllImport("__Internal")] 
		private static extern void _WaitAnimation (int type);
		
		public static void WaitAnimation(int type)
		{
			_WaitAnimation (type);
		}
		
		
		[DllImport("__Internal")]  
		private static extern void _Install (string productIdPrefix);
		
		public static void Install(string productIdPrefix)
		{
			_Install (productIdPrefix);
		}
		
		[DllImport("__Internal")]  
		private static extern void _Buy (string productName);
		
		public static void Buy(string productName)
		{
			_Buy (productName);
		}
		
		
		[DllImport("__Internal")]
		private static extern void _PurchaseTap (int type);
		
		public static void PurchaseTap(int type)
		{
			_PurchaseTap (type);
		}
		
	  
		[DllImport("__Internal")]
		private static extern void _GetAchievements ();
		
		public static void GetAchievements()
		{
			_GetAchievements ();
		}

		[DllImport("__Internal")]
		private static extern void _SendAchievements (string achievementName,float percent);
		
		public static void SendAchievements(string achievementName,float percent)
		{
			_SendAchievements (achievementName,percent);
		}
		 [DllImport("__Internal")]
		 static extern void ShowAWFullInternal ();
     
		public static void ShowAWFull ()
		{ 
		     ShowAWFullInternal ();
		}
		 [DllImport("__Internal")]
		 static extern void closeAWFullInternal ();
     
		public static void closeAWFull ()
		{  
		     closeAWFullInternal ();
		}
		
		
#else	
		
	public static void GetUDID ()
		{ 
		    
		}
		
		public static void MacAddress ()
		{ 
		   
		}
		
		public static void WaitAnimation (int type)
		{ 
		        
		}
		
		public static void Install (string productIdPrefix)
		{ 
		         
		}
		
		public static void Buy (string productName)
		{ 
		          
		}
		
		public static void PurchaseTap (int type)
		{ 
		          
		}
		
		public static void GetAchievements ()
		{  
		         
		}
	public static void SendAchievements (string achievementName,float percent)
		{  
		         
		}
	public static void ShowAWFull ()
		{ 
		}
	public static void closeAWFull ()
		{  
		}
		
		 
		
#endif
}
