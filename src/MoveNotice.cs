using UnityEngine;

/// <summary>
/// One-line notice that scrolls its label from right to left. iLoopCount runs of the text are
/// shown, then the notice hides; 0 scrolls until it is hidden.
/// </summary>
public class MoveNotice : BaseBehaviour
{
	public float fSpeed = 100f;			// pixels per second
	public float fViewWidth = 720f;		// width of the strip the text crosses

	private UILabel _lbNotice;
	private float _fStartX;
	private int _iLoopCount;
	private int _iLoop;

	protected override void onCreate()
	{
		base.onCreate();
		_lbNotice = GetComponentInChildren<UILabel>();
		_fStartX = _lbNotice.transform.localPosition.x;
	}

	public void SetNoticeMessege(string msg, int iLoopCount = 0)
	{
		_lbNotice.text = msg;
		_iLoopCount = iLoopCount;
		_iLoop = 0;
		SetLabelX(_fStartX);
		ObjectUtils.SetActive(obj, true);
	}

	void Update()
	{
		float x = _lbNotice.transform.localPosition.x - fSpeed * Time.deltaTime;
		if (x < _fStartX - fViewWidth - _lbNotice.width)
		{
			x = _fStartX;
			_iLoop++;
			if (_iLoopCount > 0 && _iLoop >= _iLoopCount)
				ObjectUtils.SetActive(obj, false);
		}
		SetLabelX(x);
	}

	void SetLabelX(float x)
	{
		Vector3 pos = _lbNotice.transform.localPosition;
		pos.x = x;
		_lbNotice.transform.localPosition = pos;
	}
}
