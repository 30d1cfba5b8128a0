/// <summary>
/// Patch state for the BUNDLE load type. A check with files to download reports their count; with
/// none it completes at once, and a started patch completes when processed.
/// </summary>
public class AssetBundlePatcher
{
	public System.Action<string, int> m_ErrorListener;
	public System.Action<string> m_HasPatchListener;
	public System.Action m_CompletePatchListener;

	public int TotalDownloadFile = 0;
	public int DownloadFile = 0;
	public float CurProcess = 0f;

	public void CheckPatch()
	{
		if (TotalDownloadFile > 0)
		{
			if (m_HasPatchListener != null) m_HasPatchListener(TotalDownloadFile.ToString());
		}
		else
		{
			Complete();
		}
	}

	public void ProcessPatch(bool isDownload)
	{
		if (isDownload)
		{
			DownloadFile = TotalDownloadFile;
			CurProcess = 1f;
		}
		Complete();
	}

	public void Cancel(bool isRetry)
	{
		if (isRetry)
		{
			CheckPatch();
		}
		else if (m_ErrorListener != null)
		{
			m_ErrorListener("patch canceled", -1);
		}
	}

	private void Complete()
	{
		if (m_CompletePatchListener != null) m_CompletePatchListener();
	}
}
