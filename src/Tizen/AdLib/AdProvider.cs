using UnityEngine;
using System;
using System.Collections.Generic;


namespace Tizen.AdLib { 
	/* To be used by application to get instance of Ad provider */
	public partial class AdProvider
	{
		/// <summary>
		/// Created on first access to Instance and kept for the life of the process. The
		/// constructor is private, so Instance is the only way to obtain it.
		/// </summary>
		private static AdProvider _instance = null;

		/// <summary>
		/// The delegates are kept in fields so they stay reachable while the native library holds
		/// the function pointers made from them. A delegate that is only a local could be collected
		/// after the call returns.
		/// </summary>
		private Ad_PluginBannerCallback pluginBannerCallback;
		private Ad_PluginInterstitialCallback pluginInterstitialCallback;
		/// <summary>
		/// There is a single listener for all interstitial events. Each SetInterstitialAdListener
		/// call replaces it.
		/// </summary>
		private InterstitialAdListener myInterstitialListener = null;


		/// <summary>
		/// Maps each native ad view handle to its listener. SetBannerAdListener adds entries,
		/// BannerAdDestroy removes them, and DeinitAdlib clears the map.
		/// </summary>
		Dictionary<IntPtr, Tizen.AdLib.BannerAdListener> banneradListeners;

		/*
		   @brief		AdProvider Instance
		   @info		Provide instance of AdProvider
		*/
		public static AdProvider Instance
		{
			get {
				if (_instance == null)
				_instance = new AdProvider();
				return _instance;
			}
		}
		/*
		   @brief		AdProvider constructor method
		   @info		Constructor method of AdProvider
		*/
		AdProvider(){
			Debug.Log("Entered in to constructor");//for internal logging
			// Built once, so every setListener call passes the same delegate instance to native
			// code.
			pluginBannerCallback = new Ad_PluginBannerCallback(PluginBannerCallbackHandler);
			pluginInterstitialCallback = new Ad_PluginInterstitialCallback(PluginInterstitialCallbackHandler);
			banneradListeners = new Dictionary<IntPtr, Tizen.AdLib.BannerAdListener>();	
		}
	   
		/// <summary>
		/// Called from native code with the handle of the banner that raised the event. A listener
		/// must already be registered for that handle, because TryGetValue leaves listener null
		/// when it is missing.
		/// </summary>
		internal void PluginBannerCallbackHandler (Ad_PluginResponse pgResponse)
		{
		Debug.Log("Entered in to BannerCallbackhandler");
		BannerAdListener listener;
		banneradListeners.TryGetValue(pgResponse.handle,out listener);

		// Codes are 1 for load succeeded, 2 for load failed (error is set) and 3 for clicked. Any
		// other code is ignored.
		if (pgResponse.responsecode == 1)
		{
			Debug.Log("Banner response code AdLoadSucceeded");
			listener.OnAdLoadSucceeded(pgResponse.handle);
		}
		else if (pgResponse.responsecode == 2)
		{
			Debug.Log("Banner response code AdLoadFailed");
			listener.OnAdLoadFailed(pgResponse.handle,pgResponse.error);
		}
		else if (pgResponse.responsecode == 3)
		{
			Debug.Log("Banner response code AdClicked");
			listener.OnAdClicked(pgResponse.handle);
		}
		}

		/// <summary>
		/// Requires SetInterstitialAdListener to have run first. Codes are 1 for loaded, 2 for
		/// failed, 3 for opened and 4 for closed, and any other code is ignored.
		/// </summary>
		internal void PluginInterstitialCallbackHandler (Ad_PluginResponse pgResponse)
		{
		Debug.Log("Entered in to Interstitial Callbackhandler");
		if (pgResponse.responsecode == 1)
		{
			Debug.Log("Interstitial response code AdLoadSuccess");
			myInterstitialListener.OnAdLoadSucceeded(pgResponse.handle);
		}
		else if (pgResponse.responsecode == 2)
		{
			Debug.Log("Interstitial response code AdLoadFailed");
			myInterstitialListener.OnAdLoadFailed(pgResponse.handle,pgResponse.error);
		}
		else if (pgResponse.responsecode == 3)
		{
			Debug.Log("Interstitial response code AdOpened");
			myInterstitialListener.OnAdOpened(pgResponse.handle);
		}
		else if (pgResponse.responsecode == 4)
		{
			Debug.Log("Interstitial response code AdClosed");
			myInterstitialListener.OnAdClosed(pgResponse.handle);
		}
		
		}

		/*
		   @brief		Method to init the adlib
		   @param[in]	siteId 		Site Id
		   @param[in]	js_namespace	Js namespace
		   @param[in]	js_src_url 	Source url
		   @param[in]	conf_str	Configuration string
		   @return		Error Information
		*/
		public ErrorType InitAdlib (string siteId, string js_namespace, string js_src_url, string conf_str)
		{
		Debug.Log("Entered in to initadlib");
		// Any exception from the native call, such as a missing library or entry point, is
		// reported as not initialized.
		try{
			return Plugin_initadlib(siteId, js_namespace, js_src_url, conf_str);
		}
		catch (System.Exception e)
		{
	    	Debug.LogError(e.Message);
			return ErrorType.ADLIB_AD_ADLIB_NOT_INITIALIZED;
		}
		}

		 /*
		   @brief		Method to deinit the adlib
		   @return		Error Information
		*/
		public ErrorType DeinitAdlib()
		{
		Debug.Log("Entered in to deinitadlib");
		try{
			// Listeners are dropped before the native shutdown, so they are gone even if that call
			// fails or throws.
			banneradListeners.Clear();
			banneradListeners = new Dictionary<IntPtr, Tizen.AdLib.BannerAdListener>();
			return Plugin_deinitadlib();
		}
		catch (System.Exception e)
		{
	    	Debug.LogError(e.Message);
			return ErrorType.ADLIB_AD_INTERNAL_ERROR;
		}	
		}
		/*
		  @brief		To set Gender Preference
		  @param[in]	Gender 		Preferred gender
		*/
		public void SetGender(GenderPreference gender)
		{
		// The targeting setters return nothing. A native failure only shows up in the log.
		Debug.Log("Entered in to SetGender");
		try{
			Plugin_setgender(gender);
		}
		catch (System.Exception e)
		{
	    	Debug.LogError(e.Message);
		}
		}
		/*
		  @brief		To set Ethnicity
		  @param[in]	ethnicity 	Ethnicity to be set
		*/
		public void SetEthnicity(string ethnicity)
		{
		Debug.Log("Entered in to SetEthnicity");
		try{
			Plugin_setethnicity(ethnicity);
		}
		catch (System.Exception e)
		{
	    	Debug.LogError(e.Message);
		}
		}
		/*
		   @brief		To set Age
		   @param[in]	age 		Age
		*/
		public void SetAge(int age)
		{
		Debug.Log("Entered in to SetAge");
		try{
			Plugin_setage(age);
		}
		catch (System.Exception e)
		{
	    	Debug.LogError(e.Message);
		}
		}
		/*
		   @brief		TO set Dateofbirth
		   @param[in]	dob 		Date of birth
		*/
		public void SetDateOfBirth(string dob)
		{
		Debug.Log("Entered in to SetDateOfBirth");
		try{
			Plugin_setdateofbirth(dob);
		}
		catch (System.Exception e)
		{
	    	Debug.LogError(e.Message);
		}
		}
		/*
		  @brief		To set Income group
		  @param[in]	income 		Income
		*/
		public void SetIncome(string income)
		{
		Debug.Log("Entered in to SetIncomeGroup");
		try{
			Plugin_setincome(income);
		}
		catch (System.Exception e)
		{
	    	Debug.LogError(e.Message);
		}
		}
		/*
		  @brief		To set Education details
		  @param[in]	education 	Education
		*/
		public void SetEducation(string education)
		{
		Debug.Log("Entered in to SetEducation");
		try{
			Plugin_seteducation(education);
		}
		catch (System.Exception e)
		{
	    	Debug.LogError(e.Message);
		}
		}
		/*
		   @brief		To set Location
		   @param[in]	location 	Location
		*/
		public void SetLocation(string location)
		{
		Debug.Log("Entered in to SetLocation");
		try{
			Plugin_setlocation(location);
		}
		catch (System.Exception e)
		{
	    	Debug.LogError(e.Message);
		}
		}
		/*
		   @brief		To set Interests
		   @param[in]	Interests 	Interests
		*/
		public void SetInterests(string interests)
		{
		Debug.Log("Entered in to SetInterests");
		try{
			Plugin_setinterests(interests);
		}
		catch (System.Exception e)
		{
	    	Debug.LogError(e.Message);
		}
		}
		/*
		  @brief		To set Postal code
		  @param[in]	postalcode 	Postal code
		*/
		public void SetPostalcode(string postalcode)
		{
		Debug.Log("Entered in to SetPostalcode");
		try{
			Plugin_setpostalcode(postalcode);
		}
		catch (System.Exception e)
		{
	    	Debug.LogError(e.Message);
		}
		}
		/*
		  @brief		To set Area code
		  @param[in]	areacode 	Area code
		*/
		public void SetAreaCode(string areacode)
		{
		Debug.Log("Entered in to SetAreaCode");
		try{
			Plugin_setareacode(areacode);
		}
		catch (System.Exception e)
		{
	    	Debug.LogError(e.Message);
		}
		}

		public ErrorType SetBannerAdListener(IntPtr handle,Tizen.AdLib.BannerAdListener appListener)
		{
		Debug.Log("Entered in to Setbannerlistener");
		// Added before the native listener is set, so a callback that arrives at once finds its
		// listener. Dictionary.Add throws on a handle that is already present, so there is one
		// listener per handle. This method has no try block, so that exception reaches the caller.
		banneradListeners.Add(handle,appListener);
		Ad_BannerPluginRequest request;
		request = new Ad_BannerPluginRequest();
		request.CallbackHandler = pluginBannerCallback;
		// An empty response is sent along with the callback. Native code fills responses when it
		// calls back.
		request.CallbackResponse = new Ad_PluginResponse();
		return Plugin_banner_ad_setListener(handle,ref request);
		}
		/*
		  @brief		Add Banner ad
		  @param[in]	  size 		Size of the ad	          
		  @param[out]	  adhandle	Ad view handle
		  @return		Error Information
		*/
		public ErrorType AddBannerAd (BannerAdSize size, out IntPtr adhandle)
		{
		Ad_PluginResponse response;
		// Zero-initialised, and native code writes the new handle and error into it.
		response = new Ad_PluginResponse();
		Debug.Log("Entered in to Add banner ad");
		try{
			// The enum value is passed as its raw number, for example BANNER_AD_SIZE_SMALL as 15.
			Plugin_add_banner_ad((int)size,UnityEngine.Tizen.Window.windowHandle,ref response);
			Debug.Log("Handle value:"+response.handle);
			Debug.Log("Error value:"+response.error);
			adhandle = response.handle;
			return response.error;
		}
		catch (System.Exception e){
			Debug.LogError(e.Message);
			// On an exception the handle is zero and the result is INTERNAL_ERROR, so callers must
			// check the result before using the handle.
			adhandle = IntPtr.Zero;
			return ErrorType.ADLIB_AD_INTERNAL_ERROR;
		}
		}
		/*
		  @brief		Show the banner ad
		  @param[in]	  handle 		Ad view handle
		  @return		Error Information
		*/
		public ErrorType BannerAdLoad (IntPtr handle)
		{
		Debug.Log("Entered in to Banner load");
		try{
			return Plugin_banner_load(handle);
		}
		catch (System.Exception e){
			Debug.LogError(e.Message);
			return ErrorType.ADLIB_AD_INTERNAL_ERROR;
		}
		}
		/*
		  @brief		Set position for banner ad
		  @param[in]	  handle		Ad view handle
		  @param[in]	  pos    	Banner ad position
		  @return		Error Information
		*/
		public ErrorType BannerAdSetPosition (IntPtr handle,  BannerAdPosition pos)
		{
		Debug.Log("Entered in to BannerAdSetPosition");
		try{
			return Plugin_banner_ad_set_position(handle,pos);
		}
		catch (System.Exception e){
			Debug.LogError(e.Message);
			return ErrorType.ADLIB_AD_INTERNAL_ERROR;
		}
		}
		/*
		  @brief		Do the banner ad move
		  @param[in]	handle  	Ad view handle
		  @param[in]	xpos		x coordinate for location
		  @param[in]	ypos		y coordinate for location
		  @return		Error Information
		*/
		public ErrorType BannerAdMove (IntPtr handle, int xpos, int ypos)
		{
		Debug.Log("Entered in to Banner ad move");
		try{
			return Plugin_banner_ad_move(handle,xpos,ypos);
		}
		catch (System.Exception e){
			Debug.LogError(e.Message);
			return ErrorType.ADLIB_AD_INTERNAL_ERROR;
		}
		}

		/*
		  @brief		Set Visibility for Banner ad
		  @param[in]	  handle 		Ad view handle
		  @param[in]	value 		0/1 Show/hide Banner
		  @return		Error Information
		*/
		public ErrorType BannerAdSetVisibility (IntPtr handle, Boolean value)
		{
		Debug.Log("Entered in to Banner SetVisibility"+handle);
		try{
			return Plugin_banner_setvisibility(handle, value);
		}
		catch (System.Exception e){
			Debug.LogError(e.Message);
			return ErrorType.ADLIB_AD_INTERNAL_ERROR;
		}
		}

		/*
		  @brief		Destroys Banner ad
		  @param[in]	  handle 		Ad view handle
		  @return		Error Information
		*/
		public ErrorType BannerAdDestroy (IntPtr handle)
		{
		Debug.Log("Entered in to BannerAdDestroy"+handle);
		try{
			// Removal is a no-op for a handle without a listener. It happens even if the native
			// destroy fails.
			banneradListeners.Remove(handle);
			return Plugin_banner_ad_destroy(handle);
		}
		catch (System.Exception e){
			Debug.LogError(e.Message);
			return ErrorType.ADLIB_AD_INTERNAL_ERROR;
		}
		}

		/*
		  @brief		Enable Auto Refresh feature of banner ad
		  @param[in]	  handle 		Ad view handle
		  @return		Error Information
		*/
		public ErrorType BannerAdEnableAutoRefresh (IntPtr handle, Boolean value)
		{
		Debug.Log("Entered in to BannerAdEnableAutoRefresh");
		try{
			return Plugin_banner_enable_auto_refresh(handle, value);
		}
		catch (System.Exception e){
			Debug.LogError(e.Message);
			return ErrorType.ADLIB_AD_INTERNAL_ERROR;
		}
		}
		/*
		  @brief		To set refresh interval for banner ad
		  @param[in]	  handle 		Ad view handle
		  @param[in]	duration		Time duration in seconds
		  @return		Error Information
		*/
		public ErrorType BannerAdSetRefreshInterval (IntPtr handle, int duration)
		{
		Debug.Log("Entered in to refresh interval set");
		try{
			return Plugin_banner_set_refresh_interval(handle, duration);
		}
		catch (System.Exception e){
			Debug.LogError(e.Message);
			return ErrorType.ADLIB_AD_INTERNAL_ERROR;
		}
		}
		/*
		  @brief		Add Interstitial ad to the window
		  @return		Error Information
		*/
		public ErrorType AddInterstitialAd()
		{
		Debug.Log("Entered in to add interstitial ad");
		try{
			// The interstitial is attached to the Unity Tizen window, the same window banners use.
			return Plugin_add_interstitial_ad(UnityEngine.Tizen.Window.windowHandle);
		}
		catch (System.Exception e){
			Debug.LogError(e.Message);
			return ErrorType.ADLIB_AD_INTERNAL_ERROR;
		}
		}
		/*
		  @brief		To set interstitial ad listener
		  @param[in]	appListener 	Inerstitial event listener
		  @return		Error Information
		*/
		public ErrorType SetInterstitialAdListener(InterstitialAdListener appListener)
		{
		Debug.Log("Entered in to setlistener for interstitial");
		// This is not inside a try block, so exceptions from the native call reach the caller.
		myInterstitialListener = appListener;
		Ad_InterstitialPluginRequest request;
		request = new Ad_InterstitialPluginRequest();
		request.CallbackHandler = pluginInterstitialCallback;
		request.CallbackResponse = new Ad_PluginResponse();
		return Plugin_interstitial_ad_setListener(ref request);
		}
		/*
		  @brief		To Load Interstitial ad
		  @return		Error Information
		*/
		public ErrorType InterstitialAdLoad()
		{
		Debug.Log("Entered in to interstitial load");
		try{
			return Plugin_interstitial_ad_load();
		}
		catch (System.Exception e){
			Debug.LogError(e.Message);
			return ErrorType.ADLIB_AD_INTERNAL_ERROR;
		}
		}
		/*
		  @brief		TO show interstitial ad
		  @return		Error Information
		*/
		public ErrorType InterstitialAdShow()
		{
		Debug.Log("Entered in to interstitial show");
		try{
			return Plugin_interstitial_ad_show();
		}
		catch (System.Exception e){
			Debug.LogError(e.Message);
			return ErrorType.ADLIB_AD_INTERNAL_ERROR;
		}
		}

	}
}
