/// <summary>
/// Text for the retry popup's retry button, exit button and description.
/// </summary>
public class RetryInfo {
	public string retryButtonText;
	public string exitFromGameText;
	public string retryDesc;
}
