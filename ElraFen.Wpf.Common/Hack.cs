namespace ElraFen.Wpf.Common;

/// <summary>
/// プロジェクトリファレンスを使用して参照する場合の不具合(csprojファイルに外部フォルダのファイル(WpfとかPrismとか)を
/// コンパイル対象としてしまう)を回避するためのダミークラス
/// </summary>
public class Hack
{
    /// <summary>
    /// Holds no state, so creating an instance has no effect.
    /// </summary>
    public Hack()
    {
        // Nothing to do
    }
}
