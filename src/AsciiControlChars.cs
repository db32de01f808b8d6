/// <summary>
/// ASCII control characters definition.
/// </summary>
public static class AsciiControlChars
{
	/// <summary>
	/// NUL ('\0') character escape.
	/// </summary>
	public const char Nul = '\0';

	/// <summary>
	/// Form feed ('\f') character escape.
	/// </summary>
	public const char FormFeed = '\f';

	/// <summary>
	/// Escape character ('\e') escape.
	/// </summary>
	public const char Escape = (char) 27;

	/// <summary>
	/// New-line ('\n') character escape.
	/// </summary>
	public const char Newline = '\n';

	/// <summary>
	/// Group separator (GS) character escape.
	/// </summary>
	public const char GroupSeparator = (char) 29;

	/// <summary>
	/// Horizontal tab ('\t') character escape.
	/// </summary>
	public const char HorizontalTab = '\t';

	/// <summary>
	/// Vertical tab character escape.
	/// </summary>
	public const char VerticalTab = (char) 0x0B;

	/// <summary>
	/// Carriage return ('\r') character escape.
	/// </summary>
	public const char CarriageReturn = '\r';

	/// <summary>
	/// Cancel character escape.
	/// </summary>
	public const char Cancel = '\x0018';

	/// <summary>
	/// Data link escape character escape.
	/// </summary>
	public const char DataLinkEscape = (char) 0x10;

	/// <summary>
	/// End of transmission character escape.
	/// </summary>
	public const char EndOfTransmission = (char) 4;

	/// <summary>
	/// File separator (FS) character escape.
	/// </summary>
	public const char FileSeparator = (char) 28;
}
