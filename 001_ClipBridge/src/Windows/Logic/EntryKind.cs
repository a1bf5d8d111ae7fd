/*
 * Defines the four entry kind strings and KindTemplate, which holds for each kind which form
 * sections appear, the labels for its secret and URL, its glyph and its suggested custom field
 * names. Normalize maps any unrecognised kind to login, and KindTemplate.For normalizes first, so
 * every input string gets one of the four templates.
 */
using System;
using System.Collections.Generic;

namespace ClipBridge.Windows.Logic;

/// <summary>Item kinds and the form shape each one uses.</summary>
public static class EntryKinds
{
    public const string Login = "login";
    public const string ApiKey = "apikey";
    public const string Secret = "secret";
    public const string Note = "note";

    /// <summary>
    /// The order here is the order in which kinds are listed wherever this collection is iterated.
    /// </summary>
    public static readonly IReadOnlyList<string> All = [Login, ApiKey, Secret, Note];

    /// <summary>
    /// The match is exact and case-sensitive: "note" stays "note", while "Note", "" or null all
    /// become "login".
    /// </summary>
    public static string Normalize(string kind) =>
        kind is Login or ApiKey or Secret or Note ? kind : Login;
}

/// <summary>Which fields one kind shows, how its primary secret is labelled, and its defaults.</summary>
public sealed record KindTemplate(
    string Kind,
    string Label,
    string Glyph,
    bool Username,
    bool Password,
    string PasswordLabel,
    bool Url,
    string UrlLabel,
    bool Totp,
    bool Notes,
    bool Tags,
    bool Expiry,
    bool CustomFields,
    IReadOnlyList<string> FieldSuggestions)
{
    /// <summary>
    /// Each call builds a new record; the default arm covers both login and any unrecognised kind.
    /// Kinds that hide the URL or password still carry a label, so the label fields are never
    /// empty.
    /// </summary>
    public static KindTemplate For(string kind) =>
        EntryKinds.Normalize(kind) switch
        {
            EntryKinds.ApiKey => new KindTemplate(
                EntryKinds.ApiKey, "API 密钥", "🔑",
                Username: false, Password: true, PasswordLabel: "密钥（API Key / Token）",
                Url: true, UrlLabel: "服务 / 接口地址", Totp: false, Notes: true,
                Tags: true, Expiry: true, CustomFields: true,
                FieldSuggestions: ["Key ID", "Environment", "Region"]),
            EntryKinds.Secret => new KindTemplate(
                EntryKinds.Secret, "单个机密", "🔒",
                Username: false, Password: true, PasswordLabel: "机密内容",
                Url: false, UrlLabel: "网址", Totp: false, Notes: true,
                Tags: false, Expiry: false, CustomFields: false, []),
            EntryKinds.Note => new KindTemplate(
                EntryKinds.Note, "安全笔记", "📝",
                Username: false, Password: false, PasswordLabel: "密码",
                Url: false, UrlLabel: "网址", Totp: false, Notes: true,
                Tags: true, Expiry: false, CustomFields: false, []),
            _ => new KindTemplate(
                EntryKinds.Login, "网站登录", "👤",
                Username: true, Password: true, PasswordLabel: "密码",
                Url: true, UrlLabel: "网址", Totp: true, Notes: true,
                Tags: true, Expiry: true, CustomFields: true, []),
        };

    /// <summary>
    /// Builds a whole template to read one property, so an unknown kind also gets the login glyph.
    /// </summary>
    public static string GlyphFor(string kind) => For(kind).Glyph;
}
