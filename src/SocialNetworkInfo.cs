/// <summary>A social network's page, in its app once that is known to be installed.</summary>
public class SocialNetworkInfo {

	public readonly string PackageId;
	public readonly string PackageName;
	private string webUrl;
	private string appUrl;
	private bool packageInstalled;

	public SocialNetworkInfo (string webUrl, string packageId, string packageName, string appUrl) {
		this.webUrl = webUrl;
		PackageId = packageId;
		PackageName = packageName;
		this.appUrl = appUrl;
	}

	public string Url {
		get { return packageInstalled ? appUrl : webUrl; }
	}

	public void PackageIsInstalled () {
		packageInstalled = true;
	}
}
