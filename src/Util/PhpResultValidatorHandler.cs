namespace zalvador.Util
{
    /// <summary>
    /// Decides whether a reply with a positive code is still accepted.
    /// </summary>
    public delegate bool PhpResultValidatorHandler(PhpResult result);
}
