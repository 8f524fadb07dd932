namespace WelteTix.Enums
{
    public enum GameType
    {
        PhoenixHeroes,
        BF1942,
        PoF,
        RI,
        BF2,
        BFHS,
        VBF2
    }

    public enum EventTypes
    {
        Game
    }

    public enum AccessType
    {
    }

    public enum ForwardingProtocol
    {
    }

    public enum UpdaterState
    {
    }

    public enum DialogResult
    {
    }

    public enum MessageBoxButtons
    {
    }
}
