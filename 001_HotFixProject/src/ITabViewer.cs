/// <summary>
/// Creates, shows and closes tab views, and converts between tab index and tab id.
/// </summary>
public interface ITabViewer
{
    ITabView CreateTabView(int tabIndex);
    void ShowTabView(ITabView tabView);
    void CloseTabView(ITabView tabView);
    int TabIndexToId(int tabIndex);
    int TabIdToIndex(int tabId);
}
