using System;
using System.Runtime.InteropServices;

namespace Tizen.AdLib{
	public partial class AdProvider{
		/*
		   @brief		For initializing the adlib
		   @param[in]	siteId 		Site Id
		   @param[in]	js_namespace	Js namespace
		   @param[in]	src_url 	Source url
		   @param[in]	conf_str	Configuration string
		   @return		Error Information
		*/
		[DllImport("adlib",EntryPoint = "init_adlib",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern ErrorType Plugin_initadlib (string siteId, string js_namespace, string src_url, string conf_str);
		
		/*
		  @brief		To deinitialize the adlib
		  @return		Error Information
		*/
		[DllImport("adlib",EntryPoint = "deinit_adlib",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern ErrorType Plugin_deinitadlib ();

		/*
		   @brief		To set Age group
		   @param[in]	age 		Age
		*/
		[DllImport("adlib",EntryPoint = "adlib_set_age_pref",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern void Plugin_setage (int age);

		/*
		  @brief		To set Gender Preference
		  @param[in]	Gender 		Preferred gender
		*/
		[DllImport("adlib",EntryPoint = "adlib_set_gender_pref",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern void Plugin_setgender (GenderPreference gender);

		/*
		   @brief		To set Dateofbirth
		   @param[in]	dob 		Date of birth
		*/
		[DllImport("adlib",EntryPoint = "adlib_set_dob_pref",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern void Plugin_setdateofbirth (string dob);

		/*
		  @brief		To set Location
		  @param[in]	location 	Location
		*/
		[DllImport("adlib",EntryPoint = "adlib_set_location_pref",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern void Plugin_setlocation (string location);

		/*
		  @brief		To set Income group
		  @param[in]	income 		Income
		*/
		[DllImport("adlib",EntryPoint = "adlib_set_income_pref",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern void Plugin_setincome (string income);

		/*
		  @brief		To set Education details
		  @param[in]	education 	Education
		*/
		[DllImport("adlib",EntryPoint = "adlib_set_education_pref",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern void Plugin_seteducation (string education);

		/*
		  @brief		To set Ethinicity
		  @param[in]	ethnicity 	Ethinicty to be set
		*/
		[DllImport("adlib",EntryPoint = "adlib_set_ethnicity_pref",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern void Plugin_setethnicity (string ethnicity);

		/*
		  @brief		To set Postal code
		  @param[in]	postalcode 	Postal code
		*/
		[DllImport("adlib",EntryPoint = "adlib_set_postal_code_pref",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern void Plugin_setpostalcode (string postalcode);

		/*
		  @brief		To set Area code
		  @param[in]	areacode 	Area code
		*/
		[DllImport("adlib",EntryPoint = "adlib_set_area_code_pref",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern void Plugin_setareacode (string areacode);

		/*
		  @brief		To set Interests
		  @param[in]	interests 	Interests
		*/
		[DllImport("adlib",EntryPoint = "adlib_set_interests_pref",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern void Plugin_setinterests (string interests);
		
		/*
		  @brief		To set banner listener. Callback to be called after recieving response from server
		  @param[in]	  handle		Ad view handle
		  @param[in]	  req    	Banner ad request
		  @return		Error Information
		*/
		[DllImport("adlib",EntryPoint = "banner_ad_setListener",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern ErrorType Plugin_banner_ad_setListener(IntPtr handle, ref Ad_BannerPluginRequest req);
		
		/*
		  @brief		Add the banner ad to window and return ad_view block handle
		  @param[in]	  size 		Size of the ad
		  @param[in]	  window 		Window handle          
		  @param[out]	  response	Ad view handle
		*/
		[DllImport("adlib",EntryPoint = "banner_adview_add",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern void Plugin_add_banner_ad(int size,IntPtr window, ref Ad_PluginResponse response);
		
		/*
		  @brief		Show the banner ad within window block
		  @param[in]	  handle 		Ad view handle
		  @return		Error Information
		*/
		[DllImport("adlib",EntryPoint = "banner_adview_load",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern ErrorType Plugin_banner_load(IntPtr handle);
		
		/*
		  @brief		Set Visibility for Banner ad
		  @param[in]	  handle 		Ad view handle
		  @param[in]	value 		0/1 Show/hide Banner
		  @return		Error Information
		*/
		[DllImport("adlib",EntryPoint = "banner_adview_setvisibility",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern ErrorType Plugin_banner_setvisibility(IntPtr handle, Boolean value);

		/*
		  @brief		Enable Auto Refresh feature of banner ad
		  @param[in]	  handle 		Ad view handle
		  @return		Error Information
		*/
		[DllImport("adlib",EntryPoint = "banner_adview_enable_auto_refresh",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern ErrorType Plugin_banner_enable_auto_refresh(IntPtr handle, Boolean value);

		/*
		  @brief		To set refresh interval for banner ad
		  @param[in]	  handle 		Ad view handle
		  @param[in]	duration		Time duration in seconds
		  @return		Error Information
		*/
		[DllImport("adlib",EntryPoint = "banner_adview_set_refresh_duration",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern ErrorType Plugin_banner_set_refresh_interval(IntPtr handle, int duration);

		/*
		  @brief		Set position for banner ad
		  @param[in]	  handle 		Ad view handle
		  @param[in]	  pos    	Banner ad position
		  @return		Error Information
		*/
		[DllImport("adlib",EntryPoint = "banner_adview_ad_set_position",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern ErrorType Plugin_banner_ad_set_position(IntPtr handle, BannerAdPosition pos);

		/*
		  @brief		Do the banner ad move
		  @param[in]	  handle  	Ad view handle
		  @param[in]	  x_pos		x coordinate for location
		  @param[in]	  y_pos		y coordinate for location
		  @return		Error Information
		*/
		[DllImport("adlib",EntryPoint = "banner_adview_ad_move",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern ErrorType Plugin_banner_ad_move(IntPtr handle, int x_pos, int y_pos);

		/*
		  @brief		Destroys Banner ad
		  @param[in]	  handle 		Ad view handle
		  @return		Error Information
		*/
		[DllImport("adlib",EntryPoint = "banner_ad_destroy",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern ErrorType Plugin_banner_ad_destroy(IntPtr handle);
		
		/*
		  @brief		Adding Interstitial ad to the window
		  @param[in]	  window  	Window handle
		  @return		Error Information
		*/
		[DllImport("adlib",EntryPoint = "interstitial_adview_add",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern ErrorType Plugin_add_interstitial_ad(IntPtr window);
		
		/*
		  @brief		To set interstitial ad listener. Callback recieves response from server
		  @param[in]	  req 		Interstitial ad request 
		  @return		Error Information
		*/
		[DllImport("adlib",EntryPoint = "interstitial_ad_setListener",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern ErrorType Plugin_interstitial_ad_setListener(ref Ad_InterstitialPluginRequest req);
		
		/*
		  @brief		Load Interstitial Ad
		  @return		Error Information
		*/
		[DllImport("adlib",EntryPoint = "interstitial_adview_load",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern ErrorType Plugin_interstitial_ad_load(); 
		
		/*
		  @brief		Show interstitial ad
		  @return		Error Information
		*/
		[DllImport("adlib",EntryPoint = "interstitial_adview_show",CharSet = CharSet.Auto,CallingConvention = CallingConvention.Cdecl)]
		internal static extern ErrorType Plugin_interstitial_ad_show();

	}	
}
