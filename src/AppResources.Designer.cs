namespace LANLAVIO.Biometrics
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	class AppResources
	{
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		internal AppResources()
		{
		}
		
		/// <summary>
		///   Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if ((resourceMan == null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Biometrics.Resources.AppResources", typeof(AppResources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		/// <summary>
		///   Overrides the current thread's CurrentUICulture property for all
		///   resource lookups using this strongly typed resource class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}
		
		internal static string AuthenticationFailed
		{
			get
			{
				return ResourceManager.GetString("AuthenticationFailed", resourceCulture);
			}
		}
		
		internal static string AuthenticationNotPossible
		{
			get
			{
				return ResourceManager.GetString("AuthenticationNotPossible", resourceCulture);
			}
		}
		
		internal static string BiometricScanCancelled
		{
			get
			{
				return ResourceManager.GetString("BiometricScanCancelled", resourceCulture);
			}
		}
		
		internal static string EligibilityNoFingerprints
		{
			get
			{
				return ResourceManager.GetString("EligibilityNoFingerprints", resourceCulture);
			}
		}
		
		internal static string EligibilityNoScanner
		{
			get
			{
				return ResourceManager.GetString("EligibilityNoScanner", resourceCulture);
			}
		}
		
		internal static string EligibilityNoSecurity
		{
			get
			{
				return ResourceManager.GetString("EligibilityNoSecurity", resourceCulture);
			}
		}
		
		internal static string ErrorDefaultMessage
		{
			get
			{
				return ResourceManager.GetString("ErrorDefaultMessage", resourceCulture);
			}
		}
		
		internal static string ErrorHardwareUnavailable
		{
			get
			{
				return ResourceManager.GetString("ErrorHardwareUnavailable", resourceCulture);
			}
		}
		
		internal static string ErrorLockedOut
		{
			get
			{
				return ResourceManager.GetString("ErrorLockedOut", resourceCulture);
			}
		}
		
		internal static string ErrorTimeout
		{
			get
			{
				return ResourceManager.GetString("ErrorTimeout", resourceCulture);
			}
		}
		
		internal static string ErrorTitle
		{
			get
			{
				return ResourceManager.GetString("ErrorTitle", resourceCulture);
			}
		}
		
		internal static string FailedTitle
		{
			get
			{
				return ResourceManager.GetString("FailedTitle", resourceCulture);
			}
		}
		
		internal static string Fingerprint
		{
			get
			{
				return ResourceManager.GetString("Fingerprint", resourceCulture);
			}
		}
		
		internal static string FingerprintScanCancelled
		{
			get
			{
				return ResourceManager.GetString("FingerprintScanCancelled", resourceCulture);
			}
		}
		
		internal static string HelpDefaultMessage
		{
			get
			{
				return ResourceManager.GetString("HelpDefaultMessage", resourceCulture);
			}
		}
		
		internal static string HelpScanInsufficient
		{
			get
			{
				return ResourceManager.GetString("HelpScanInsufficient", resourceCulture);
			}
		}
		
		internal static string HelpScanPartial
		{
			get
			{
				return ResourceManager.GetString("HelpScanPartial", resourceCulture);
			}
		}
		
		internal static string HelpScanTooFast
		{
			get
			{
				return ResourceManager.GetString("HelpScanTooFast", resourceCulture);
			}
		}
		
		internal static string HelpScanTooSlow
		{
			get
			{
				return ResourceManager.GetString("HelpScanTooSlow", resourceCulture);
			}
		}
		
		internal static string HelpSensorDirty
		{
			get
			{
				return ResourceManager.GetString("HelpSensorDirty", resourceCulture);
			}
		}
		
		internal static string OperationTimedOut
		{
			get
			{
				return ResourceManager.GetString("OperationTimedOut", resourceCulture);
			}
		}
		
		internal static string ScanNotRecognized
		{
			get
			{
				return ResourceManager.GetString("ScanNotRecognized", resourceCulture);
			}
		}
		
		internal static string WaitDialogMessage
		{
			get
			{
				return ResourceManager.GetString("WaitDialogMessage", resourceCulture);
			}
		}
		
		internal static string WaitDialogTitle
		{
			get
			{
				return ResourceManager.GetString("WaitDialogTitle", resourceCulture);
			}
		}
	}
}
