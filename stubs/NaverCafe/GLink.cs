// Stands in for the Naver Cafe SDK's GLink: calls are recorded.
using System.Collections.Generic;

public class GLink
{
	static readonly GLink instance = new GLink();

	public bool _IsWidgetStarted;
	public readonly List<string> l_OpenedPage = new List<string>();

	public static GLink sharedInstance()
	{
		return instance;
	}

	public void setWidgetStartPosition(bool isLeft, int heightPercentage)
	{
	}

	public void startWidget()
	{
		_IsWidgetStarted = true;
	}

	public void executeHome()
	{
		l_OpenedPage.Add("Home");
	}
}
