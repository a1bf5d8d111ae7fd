namespace ClipBridge.Windows.Logic;

/// <summary>Kind of a rendered markdown block.</summary>
public enum BlockKind
{
    /// <summary>
    /// Unknown lets block kinds outside this set still have a value.
    /// </summary>
    Heading,
    Paragraph,
    Code,
    Quote,
    List,
    Table,
    Hr,
    Html,
    Unknown
}

/// <summary>Alignment of a markdown table column.</summary>
public enum ColumnAlign
{
    /// <summary>
    /// None leaves a column without an explicit alignment.
    /// </summary>
    None,
    Left,
    Center,
    Right
}

/// <summary>Formatting commands offered by the notes editor.</summary>
public enum MarkdownAction
{
    /// <summary>
    /// Inline styles, headings, block commands and link insertion share one command set.
    /// </summary>
    Bold,
    Italic,
    Strikethrough,
    InlineCode,
    Heading1,
    Heading2,
    Heading3,
    BulletList,
    NumberedList,
    TaskList,
    Quote,
    CodeBlock,
    Link,
    HorizontalRule
}
