/*
 * Declares the data vocabulary for describing MySQL table definitions: column data types, storage
 * engines, character set and collation choices, index kinds and index sort orders, plus
 * TableIndexInfo, which groups one index's name, its field list and its IndexType. Every enum
 * member carries an EnumDescription attribute whose string is SQL-facing text such as "TINYINT",
 * "InnoDB", "utf8-utf8_general_ci" or "UNIQUE INDEX", so each member pairs a numeric value with a
 * text form. DBDataType, TableEngine and DatabaseCollation give every member an explicit number,
 * starting at 0 with no gaps. IndexType and IndexOrder rely on the compiler's implicit 0, 1, 2
 * numbering instead. None of the types has methods or shared state; they only carry values.
 */
using System;
using System.Collections.Generic;

namespace DatabaseClient.DBHelper
{
    /// <summary>
    /// 索引字段
    /// </summary>
    public struct TableIndexInfo
    {
        /// <summary>
        /// 索引名称
        /// </summary>
        public string IndexName;
        /// <summary>
        /// 索引字段清单
        /// </summary>
        public List<IndexFieldInfo> IndexFields;

        /// <summary>
        /// As a struct field, this defaults to IndexType.INDEX (value 0) in a TableIndexInfo made
        /// with new TableIndexInfo() or default, where IndexName and IndexFields are also left null
        /// rather than empty. Copying the struct copies only the IndexFields reference, so two
        /// copies share one List&lt;IndexFieldInfo&gt; and each sees the other's additions.
        /// </summary>
        public IndexType DbIndexType;
    }

    /// <summary>
    /// 常用数据类型
    /// </summary>
    public enum DBDataType
    {
        /// <summary>
        /// -128～127
        /// </summary>
        [EnumDescription("TINYINT")]
        TINTYINT = 0,
        /// <summary>
        /// -32768～32767
        /// </summary>
        [EnumDescription("SMALLINT")]
        SMALLINT = 1,
        /// <summary>
        /// -8388608～8388607
        /// </summary>
        [EnumDescription("MEDIUMINT")]
        MEDIUMINT = 2,
        /// <summary>
        /// –2 147 483 648～2 147 483 647
        /// </summary>
        [EnumDescription("INT")]
        INT = 3,
        /// <summary>
        /// 与int相同
        /// </summary>
        [EnumDescription("INTEGER")]
        INTEGER = 4,
        /// <summary>
        /// –9 223 372 036 854 775 808～9 223 372 036 854 775 807
        /// </summary>
        [EnumDescription("BIGINT")]
        BIGINT = 5,
        /// <summary>
        /// 单精度浮点数值，根据声明的精度来判断能存的数值
        /// </summary>
        [EnumDescription("FLOAT")]
        FLOAT = 6,
        /// <summary>
        /// 双精度浮点数值
        /// </summary>
        [EnumDescription("DOUBLE")]
        DOUBLE = 7,
        /// <summary>
        /// 与double相同
        /// </summary>
        [EnumDescription("DOUBLE PRECISION")]
        DOUBLE_PRECISION = 8,
        /// <summary>
        /// 与double相同
        /// </summary>
        [EnumDescription("REAL")]
        REAL = 9,
        /// <summary>
        /// 压缩的“严格”定点数
        /// </summary>
        [EnumDescription("DECIMAL")]
        DECIMAL = 10,
        /// <summary>
        /// 与decimal相同
        /// </summary>
        [EnumDescription("NUMERIC")]
        NUMERIC = 11,
        /// <summary>
        /// 以 'YYYY-MM-DD'格式显示，1000-01-01~9999-12-31
        /// </summary>
        [EnumDescription("DATE")]
        DATE = 12,
        /// <summary>
        /// 以“YYYY-MM-DD HH:MM:SS”格式显示1000-01-01 00:00:00~9999-12-31 23:59:59
        /// </summary>
        [EnumDescription("DATETIME")]
        DATETIME = 13,
        /// <summary>
        /// 以“YYYY-MM-DD HH:MM:SS”格式显示，1970-01-01 00:00:00~2037闰年（指UTC,格林尼治时间）
        /// </summary>
        [EnumDescription("TIMESTAMP")]
        TIMESTAMP = 14,
        /// <summary>
        /// 以 'HH:MM:SS'格式显示，-838:59:59~838:59:59
        /// </summary>
        [EnumDescription("TIME")]
        TIME = 15,
        /// <summary>
        /// 以四位字符串或数字格式表示年份，范围为1901~2155
        /// </summary>
        [EnumDescription("YEAR")]
        YEAR = 16,
        /// <summary>
        /// 固定长度（1~255）的字符串
        /// </summary>
        [EnumDescription("CHAR")]
        CHAR = 17,
        /// <summary>
        /// 可变长度（1~255）的字符串,存储只用Length+1（字节）。因为VARCHAR类型要用1字节表示长度，故Length<=255
        /// </summary>
        [EnumDescription("VARCHAR")]
        VARCHAR = 18,
        /// <summary>
        /// 最大长度为255（28次方 - 1）字符的BLOB列
        /// </summary>
        [EnumDescription("TINYBLOB")]
        TINYBLOB = 19,
        /// <summary>
        /// 最大长度为255（28次方 - 1）字符的TEXT列
        /// </summary>
        [EnumDescription("TINYTEXT")]
        TINYTEXT = 20,
        /// <summary>
        /// 最大长度为65 535（216 - 1）字符的BLOB列
        /// </summary>
        [EnumDescription("BLOB")]
        BLOB = 21,
        /// <summary>
        /// 最大长度为65535（216 - 1）字符的TEXT列
        /// </summary>
        [EnumDescription("TEXT")]
        TEXT = 22,
        /// <summary>
        /// 最大长度为16 777 215（224 - 1）字符的BLOB列
        /// </summary>
        [EnumDescription("MEDIUMBLOB")]
        MEDIUMBLOB = 23,
        /// <summary>
        /// 最大长度为16 777 215（224 - 1）字符的TEXT列
        /// </summary>
        [EnumDescription("MEDIUMTEXT")]
        MEDIUMTEXT = 24,
        /// <summary>
        /// 最大长度为4 294 967 295或4GB（232 - 1）字符的BLOB列.最大允许的包大小是1GB.由于每个字符两个字节，因此最大长度为2GB的单个值
        /// </summary>
        [EnumDescription("LONGBLOB")]
        LONGBLOB = 25,
        /// <summary>
        /// 最大长度为4 294 967 295或4GB（232 - 1）字符的TEXT列
        /// </summary>
        [EnumDescription("LONGTEXT")]
        LONGTEXT = 26,
        /// <summary>
        /// 枚举 (Enum) 类型。枚举一个下拉菜单65535种不同的选择。
        /// </summary>
        [EnumDescription("ENUM")]
        ENUM = 27,
        /// <summary>
        /// Set 类型和Enum类型类似，但是Set可以由多个成员构成，且最多不能超过64个成员。
        /// </summary>
        [EnumDescription("SET")]
        SET = 28
    }

    /// <summary>
    /// 存储引擎
    /// </summary>
    public enum TableEngine
    {
        /// <summary>
        /// InnoDB存储引擎支持事务、外键和行一级锁，但不支持全文搜索。主要用于OLTP应用。
        /// </summary>
        [EnumDescription("InnoDB")]
        InnoDB = 0,
        /// <summary>
        /// MyISAM管理非事务表。它提供高速存储和检索。
        /// </summary>
        [EnumDescription("MyISAM")]
        MyISAM = 1,
        /// <summary>
        /// Archive存储引擎非常适合存储大量的独立的作为历史记录的数据，其插入数据非常快，但不支持索引
        /// </summary>
        [EnumDescription("Archive")]
        Archive = 2,
        /// <summary>
        /// Memory使用存在于内存中的内容来创建表。
        /// 支持哈希索引,支持表一级别的锁，但不支持事物，不支持外键等。
        /// </summary>
        [EnumDescription("Memory")]
        Memory = 3,
        /// <summary>
        /// 不写ENGINE子句，使用服务器的默认引擎
        /// </summary>
        [EnumDescription("Default")]
        Default = 4
    }

    /// <summary>
    /// 数据库字符集
    /// </summary>
    public enum DatabaseCollation
    {
        /// <summary>
        /// API 默认设置
        /// </summary>
        [EnumDescription("Server Default")]
        SERVER_DEFAULT = 0,

        /// <summary>
        /// Every member from here through UTF32_DEFAULT has description text of the form
        /// charset-rest, where the part before the first hyphen is the character set name. For
        /// example, "big5-big5_chinese_ci" splits into "big5" and "big5_chinese_ci", and
        /// "big5-default" splits into "big5" and "default". SERVER_DEFAULT above is the one
        /// exception: its text "Server Default" has a space and no hyphen, so splitting it on '-'
        /// yields a single piece.
        /// </summary>
        [EnumDescription("big5-default")]
        BIG5_DEFAULT = 1,

        /// <summary>
        /// Members are grouped by character set, with a charset-default member first and then that
        /// charset's collations, all numbered consecutively, so big5 takes 1 to 3 and dec8 starts
        /// at 4. Numbers here are explicit rather than derived from position, so a new member needs
        /// a value not already used.
        /// </summary>
        [EnumDescription("big5-big5_chinese_ci")]
        BIG5_CHINESE_CI = 2,

        /// <summary>
        /// The _ci, _cs and _bin suffixes follow MySQL collation naming for case-insensitive,
        /// case-sensitive and binary comparison.
        /// </summary>
        [EnumDescription("big5-big5_bin")]
        BIG5_BIN = 3,

        [EnumDescription("dec8-default")]
        DEC8_DEFAULT = 4,

        [EnumDescription("dec8-dec8_swedish_ci")]
        DEC8_SWEDISH_CI = 5,

        [EnumDescription("dec8-dec8_bin")]
        DEC8_BIN = 6,

        [EnumDescription("cp850-default")]
        CP850_DEFAULT = 7,

        [EnumDescription("cp850-cp850_general_ci")]
        CP850_GENERAL_CI = 8,

        [EnumDescription("cp850-cp850_bin")]
        CP850_BIN = 9,

        [EnumDescription("hp8-default")]
        HP8_DEFAULT = 10,

        [EnumDescription("hp8-hp8_english_ci")]
        HP8_ENGLISH_CI = 11,

        [EnumDescription("hp8-hp8_bin")]
        HP8_BIN = 12,

        [EnumDescription("koi8r-default")]
        KOI8R_DEFAULT = 13,

        [EnumDescription("koi8r-koi8r_general_ci")]
        KOI8R_GENERAL_CI = 14,

        [EnumDescription("koi8r-koi8r_bin")]
        KOI8R_BIN = 15,

        /// <summary>
        /// The latin1 group spans values 16 to 24: the default plus eight collations, with
        /// LATIN1_BIN placed among the others rather than at the end.
        /// </summary>
        [EnumDescription("latin1-default")]
        LATIN1_DEFAULT = 16,

        [EnumDescription("latin1-latin1_german1_ci")]
        LATIN1_GERMAN1_CI = 17,

        [EnumDescription("latin1-latin1_swedish_ci")]
        LATIN1_SWEDISH_CI = 18,

        [EnumDescription("latin1-latin1_danish_ci")]
        LATIN1_DANISH_CI = 19,

        [EnumDescription("latin1-latin1_german2_ci")]
        LATIN1_GERMAN2_CI = 20,

        [EnumDescription("latin1-latin1_bin")]
        LATIN1_BIN = 21,

        [EnumDescription("latin1-latin1_general_ci")]
        LATIN1_GENERAL_CI = 22,

        /// <summary>
        /// LATIN1_GENERAL_CS is one of five case-sensitive _cs members in the enum. The others are
        /// LATIN2_CZECH_CS, CP1250_CZECH_CS, LATIN7_GENERAL_CS and CP1251_GENERAL_CS.
        /// </summary>
        [EnumDescription("latin1-latin1_general_cs")]
        LATIN1_GENERAL_CS = 23,

        [EnumDescription("latin1-latin1_spanish_ci")]
        LATIN1_SPANISH_CI = 24,

        [EnumDescription("latin2-default")]
        LATIN2_DEFAULT = 25,

        /// <summary>
        /// The Czech collation is case-sensitive in the latin2 and cp1250 groups. In the Unicode
        /// groups it appears as the case-insensitive UTF8_CZECH_CI and UCS2_CZECH_CI.
        /// </summary>
        [EnumDescription("latin2-latin2_czech_cs")]
        LATIN2_CZECH_CS = 26,

        [EnumDescription("latin2-latin2_general_ci")]
        LATIN2_GENERAL_CI = 27,

        [EnumDescription("latin2-latin2_hungarian_ci")]
        LATIN2_HUNGARIAN_CI = 28,

        [EnumDescription("latin2-latin2_croatian_ci")]
        LATIN2_CROATIAN_CI = 29,

        [EnumDescription("latin2-latin2_bin")]
        LATIN2_BIN = 30,

        [EnumDescription("swe7-default")]
        SWE7_DEFAULT = 31,

        [EnumDescription("swe7-swe7_swedish_ci")]
        SWE7_SWEDISH_CI = 32,

        [EnumDescription("swe7-swe7_bin")]
        SWE7_BIN = 33,

        [EnumDescription("ascii-default")]
        ASCII_DEFULT = 34,

        [EnumDescription("ascii-ascii_general_ci")]
        ASCII_GENERAL_CI = 35,

        [EnumDescription("ascii-ascii_bin")]
        ASCII_BIN = 36,

        [EnumDescription("ujis-default")]
        UJIS_DEFAULT = 37,

        /// <summary>
        /// Four character sets carry a _japanese_ci collation paired with a _bin one: ujis, sjis,
        /// cp932 and eucjpms.
        /// </summary>
        [EnumDescription("ujis-ujis_japanese_ci")]
        UJIS_JAPANESE_CI = 38,

        [EnumDescription("ujis-ujis_bin")]
        UJIS_BIN = 39,

        [EnumDescription("sjis-default")]
        SJIS_DEFAULT = 40,

        [EnumDescription("sjis-sjis_japanese_ci")]
        SJIS_JAPANESE_CI = 41,

        [EnumDescription("sjis-sjis_bin")]
        SJIS_BIN = 42,

        [EnumDescription("hebrew-default")]
        HEBREW_DEFAULT = 43,

        [EnumDescription("hebrew-hebrew_general_ci")]
        HEBREW_GENERAL_CI = 44,

        [EnumDescription("hebrew-hebrew_bin")]
        HEBREW_BIN = 45,

        [EnumDescription("tis620-default")]
        TIS620_DEFAULT = 46,

        [EnumDescription("tis620-tis620_thai_ci")]
        TIS620_THAI_CI = 47,

        [EnumDescription("tis620-tis620_bin")]
        TIS620_BIN = 48,

        [EnumDescription("euckr-default")]
        EUCKR_DEFAULT = 49,

        [EnumDescription("euckr-euckr_korean_ci")]
        EUCKR_KOREAN_CI = 50,

        [EnumDescription("euckr-euckr_bin")]
        EUCKR_BIN = 51,

        [EnumDescription("koi8u-default")]
        KOI8U_DEFAULT = 52,

        [EnumDescription("koi8u-koi8u_general_ci")]
        KOI8U_GENERAL_CI = 53,

        [EnumDescription("koi8u-koi8u_bin")]
        KOI8U_BIN = 54,

        [EnumDescription("gb2312-default")]
        GB2312_DEFAULT = 55,

        /// <summary>
        /// Chinese collations occur in three groups, big5, gb2312 and gbk. Each has the form
        /// charset_chinese_ci, followed by a matching charset_bin.
        /// </summary>
        [EnumDescription("gb2312-gb2312_chinese_ci")]
        GB2312_CHINESE_CI = 56,

        [EnumDescription("gb2312-gb2312_bin")]
        GB2312_BIN = 57,

        [EnumDescription("greek-default")]
        GREEK_DEFAULT = 58,

        [EnumDescription("greek-greek_general_ci")]
        GREEK_GENERAL_CI = 59,

        [EnumDescription("greek-greek_bin")]
        GREEK_BIN = 60,

        /// <summary>
        /// The cp1250 group has five members, 61 to 65, including the case-sensitive Czech
        /// collation and a Croatian one that latin2 also has.
        /// </summary>
        [EnumDescription("cp1250-default")]
        CP1250_DEFAULT = 61,

        [EnumDescription("cp1250-cp1250_general_ci")]
        CP1250_GENERAL_CI = 62,

        [EnumDescription("cp1250-cp1250_czech_cs")]
        CP1250_CZECH_CS = 63,

        [EnumDescription("cp1250-cp1250_croatian_ci")]
        CP1250_CROATIAN_CI = 64,

        [EnumDescription("cp1250-cp1250_bin")]
        CP1250_BIN = 65,

        [EnumDescription("gbk-default")]
        GBK_DEFAULT = 66,

        [EnumDescription("gbk-gbk_chinese_ci")]
        GBK_CHINESE_CI = 67,

        [EnumDescription("gbk-gbk_bin")]
        GBK_BIN = 68,

        [EnumDescription("latin5-default")]
        LATIN5_DEFAULT = 69,

        [EnumDescription("latin5-latin5_general_ci")]
        LATIN5_GENERAL_CI = 70,

        [EnumDescription("latin5-latin5_bin")]
        LATIN5_BIN = 71,

        [EnumDescription("armscii8-default")]
        ARMSCII8_DEFAULT = 72,

        [EnumDescription("armscii8-armscii8_general_ci")]
        ARMSCII8_GENERAL_CI = 73,

        [EnumDescription("armscii8-armscii8_bin")]
        ARMSCII8_BIN = 74,

        /// <summary>
        /// utf8 is the largest group, with 24 members from 75 to 98: UTF8_DEFAULT, then UTF8_BIN at
        /// 76, then 22 language and general collations up to UTF8_UNICODE_CI at 98.
        /// </summary>
        [EnumDescription("utf8-default")]
        UTF8_DEFAULT = 75,

        [EnumDescription("utf8-utf8_bin")]
        UTF8_BIN = 76,

        [EnumDescription("utf8-utf8_czech_ci")]
        UTF8_CZECH_CI = 77,

        [EnumDescription("utf8-utf8_danish_ci")]
        UTF8_DANISH_CI = 78,

        [EnumDescription("utf8-utf8_esperanto_ci")]
        UTF8_ESPERANTO_CI = 79,

        [EnumDescription("utf8-utf8_estonian_ci")]
        UTF8_ESTONIAN_CI = 80,

        [EnumDescription("utf8-utf8_general_ci")]
        UTF8_GENERAL_CI = 81,

        [EnumDescription("utf8-utf8_general_mysql500_ci")]
        UTF8_GENERAL_MYSQL500_CI = 82,

        [EnumDescription("utf8-utf8_hungarian_ci")]
        UTF8_HUNGARIAN_CI = 83,

        [EnumDescription("utf8-utf8_icelandic_ci")]
        UTF8_ICELANDIC_CI = 84,

        [EnumDescription("utf8-utf8_latvian_ci")]
        UTF8_LATVIAN_CI = 85,

        [EnumDescription("utf8-utf8_lithuanian_ci")]
        UTF8_LITHUANIAN_CI = 86,

        [EnumDescription("utf8-utf8_persian_ci")]
        UTF8_PERSIAN_CI = 87,

        [EnumDescription("utf8-utf8_polish_ci")]
        UTF8_POLISH_CI = 88,

        [EnumDescription("utf8-utf8_roman_ci")]
        UTF8_ROMAN_CI = 89,

        [EnumDescription("utf8-utf8_romanian_ci")]
        UTF8_ROMANIAN_CI = 90,

        [EnumDescription("utf8-utf8_sinhala_ci")]
        UTF8_SINHALA_CI = 91,

        [EnumDescription("utf8-utf8_slovak_ci")]
        UTF8_SLOVAK_CI = 92,

        [EnumDescription("utf8-utf8_slovenian_ci")]
        UTF8_SLOVENIAN_CI = 93,

        [EnumDescription("utf8-utf8_spanish_ci")]
        UTF8_SPANISH_CI = 94,

        [EnumDescription("utf8-utf8_spanish2_ci")]
        UTF8_SPANISH2_CI = 95,

        [EnumDescription("utf8-utf8_swedish_ci")]
        UTF8_SWEDISH_CI = 96,

        [EnumDescription("utf8-utf8_turkish_ci")]
        UTF8_TURKISH_CI = 97,

        [EnumDescription("utf8-utf8_unicode_ci")]
        UTF8_UNICODE_CI = 98,

        /// <summary>
        /// The ucs2 group repeats the same 22 language and general collations as utf8 at 100 to
        /// 121, but it has no _bin member. With its default, it therefore spans 99 to 121.
        /// </summary>
        [EnumDescription("ucs2-default")]
        UCS2_DEFAULT = 99,

        [EnumDescription("ucs2-ucs2_czech_ci")]
        UCS2_CZECH_CI = 100,

        [EnumDescription("ucs2-ucs2_danish_ci")]
        UCS2_DANISH_CI = 101,

        [EnumDescription("ucs2-ucs2_esperanto_ci")]
        UCS2_ESPERANTO_CI = 102,

        [EnumDescription("ucs2-ucs2_estonian_ci")]
        UCS2_ESTONIAN_CI = 103,

        [EnumDescription("ucs2-ucs2_general_ci")]
        UCS2_GENERAL_CI = 104,

        [EnumDescription("ucs2-ucs2_general_mysql500_ci")]
        UCS2_GENERAL_MYSQL500_CI = 105,

        [EnumDescription("ucs2-ucs2_hungarian_ci")]
        UCS2_HUNGARIAN_CI = 106,

        [EnumDescription("ucs2-ucs2_icelandic_ci")]
        UCS2_ICELANDIC_CI = 107,

        [EnumDescription("ucs2-ucs2_latvian_ci")]
        UCS2_LATVIAN_CI = 108,

        [EnumDescription("ucs2-ucs2_lithuanian_ci")]
        UCS2_LITHUANIAN_CI = 109,

        [EnumDescription("ucs2-ucs2_persian_ci")]
        UCS2_PERSIAN_CI = 110,

        [EnumDescription("ucs2-ucs2_polish_ci")]
        UCS2_POLISH_CI = 111,

        [EnumDescription("ucs2-ucs2_roman_ci")]
        UCS2_ROMAN_CI = 112,

        [EnumDescription("ucs2-ucs2_romanian_ci")]
        UCS2_ROMANIAN_CI = 113,

        [EnumDescription("ucs2-ucs2_sinhala_ci")]
        UCS2_SINHALA_CI = 114,

        [EnumDescription("ucs2-ucs2_slovak_ci")]
        UCS2_SLOVAK_CI = 115,

        [EnumDescription("ucs2-ucs2_slovenian_ci")]
        UCS2_SLOVENIAN_CI = 116,

        [EnumDescription("ucs2-ucs2_spanish_ci")]
        UCS2_SPANISH_CI = 117,

        [EnumDescription("ucs2-ucs2_spanish2_ci")]
        UCS2_SPANISH2_CI = 118,

        [EnumDescription("ucs2-ucs2_swedish_ci")]
        UCS2_SWEDISH_CI = 119,

        [EnumDescription("ucs2-ucs2_turkish_ci")]
        UCS2_TURKISH_CI = 120,

        [EnumDescription("ucs2-ucs2_unicode_ci")]
        UCS2_UNICODE_CI = 121,

        [EnumDescription("cp866-default")]
        CP866_DEFAULT = 122,

        [EnumDescription("cp866-cp866_general_ci")]
        CP866_GENERAL_CI = 123,

        [EnumDescription("cp866-cp866_bin")]
        CP866_BIN = 124,

        [EnumDescription("keybcs2-default")]
        KEYBCS2_DEFAULT = 125,

        [EnumDescription("keybcs2-keybcs2_general_ci")]
        KEYBCS2_GENERAL_CI = 126,

        [EnumDescription("keybcs2-keybcs2_bin")]
        KEYBCS2_BIN = 127,

        [EnumDescription("macce-default")]
        MACCE_DEFAULT = 128,

        [EnumDescription("macce-macce_general_ci")]
        MACCE_GENERAL_CI = 129,

        [EnumDescription("macce-macce_bin")]
        MACCE_BIN = 130,

        [EnumDescription("macroman-default")]
        MACROMAN_DEFAULT = 131,

        [EnumDescription("macroman-macroman_general_ci")]
        MACROMAN_GENERAL_CI = 132,

        [EnumDescription("macroman-macroman_bin")]
        MACROMAN_BIN = 133,

        [EnumDescription("cp852-default")]
        CP852_DEFAULT = 134,

        [EnumDescription("cp852-cp852_general_ci")]
        CP852_GENERAL_CI = 135,

        [EnumDescription("cp852-cp852_bin")]
        CP852_BIN = 136,

        [EnumDescription("latin7-default")]
        LATIN7_DEFAULT = 137,

        [EnumDescription("latin7-latin7_general_ci")]
        LATIN7_GENERAL_CI = 138,

        [EnumDescription("latin7-latin7_general_cs")]
        LATIN7_GENERAL_CS = 139,

        [EnumDescription("latin7-latin7_bin")]
        LATIN7_BIN = 140,

        /// <summary>
        /// cp1251 is the largest of the cp-prefixed groups, with six members from 141 to 146. It
        /// includes both a general_ci and a general_cs collation, with CP1251_BIN listed between
        /// the language collations and the general ones.
        /// </summary>
        [EnumDescription("cp1251-default")]
        CP1251_DEFAULT = 141,

        [EnumDescription("cp1251-cp1251_bulgarian_ci")]
        CP1251_BULGARIAN_CI = 142,

        [EnumDescription("cp1251-cp1251_ukrainian_ci")]
        CP1251_UKRAINIAN_CI = 143,

        [EnumDescription("cp1251-cp1251_bin")]
        CP1251_BIN = 144,

        [EnumDescription("cp1251-cp1251_general_ci")]
        CP1251_GENERAL_CI = 145,

        [EnumDescription("cp1251-cp1251_general_cs")]
        CP1251_GENERAL_CS = 146,

        [EnumDescription("cp1256-default")]
        CP1256_DEFAULT = 147,

        [EnumDescription("cp1256-cp1256_general_ci")]
        CP1256_GENERAL_CI = 148,

        [EnumDescription("cp1256-cp1256_bin")]
        CP1256_BIN = 149,

        /// <summary>
        /// The cp1257 group likewise places its _bin member (152) before its general_ci member
        /// (153).
        /// </summary>
        [EnumDescription("cp1257-default")]
        CP1257_DEFAULT = 150,

        [EnumDescription("cp1257-cp1257_lithuanian_ci")]
        CP1257_LITHUANIAN_CI = 151,

        [EnumDescription("cp1257-cp1257_bin")]
        CP1257_BIN = 152,

        [EnumDescription("cp1257-cp1257_general_ci")]
        CP1257_GENERAL_CI = 153,

        /// <summary>
        /// The binary character set's collation is named just "binary", so its description reads
        /// "binary-binary" rather than using a binary_ prefixed collation name.
        /// </summary>
        [EnumDescription("binary-default")]
        BINARY_DEFAULT = 154,

        [EnumDescription("binary-binary")]
        BINARY_BINARY = 155,

        /// <summary>
        /// geostd8 has only two members, a default and a general_ci collation, with no _bin entry.
        /// </summary>
        [EnumDescription("geostd8-default")]
        GEOSTD8_DEFAULT = 156,

        [EnumDescription("geostd8-geostd8_general_ci")]
        GEOSTD8_GENERAL_CI = 157,

        [EnumDescription("cp932-default")]
        CP932_DEFAULT = 158,

        [EnumDescription("cp932-cp932_japanese_ci")]
        CP932_JAPANESE_CI = 159,

        [EnumDescription("cp932-cp932_bin")]
        CP932_BIN = 160,

        [EnumDescription("eucjpms-default")]
        EUCJPMS_DEFAULT = 161,

        [EnumDescription("eucjpms-eucjpms_japanese_ci")]
        EUCJPMS_JAPANESE_CI = 162,

        [EnumDescription("eucjpms-eucjpms_bin")]
        EUCJPMS_BIN = 163,

        /// <summary>
        /// utf8mb4, utf16 and utf32 (164 to 166) each have only a default member, so no specific
        /// collation of these three character sets can be chosen through this enum.
        /// </summary>
        [EnumDescription("utf8mb4-default")]
        UTF8MB4_DEFAULT = 164,

        [EnumDescription("utf16-default")]
        UTF16_DEFAULT = 165,

        /// <summary>
        /// UTF32_DEFAULT is the highest value, giving 167 members numbered 0 to 166 without gaps.
        /// </summary>
        [EnumDescription("utf32-default")]
        UTF32_DEFAULT = 166

    }

    /// <summary>
    /// IndexType members have no explicit numbers, so by declaration order they are INDEX = 0,
    /// UNIQUE = 1, FULLTEXT = 2 and SPATIAL = 3. Inserting or reordering members changes those
    /// numbers. Each description is a full phrase ending in INDEX, so three members have names
    /// shorter than their text, e.g. UNIQUE maps to "UNIQUE INDEX".
    /// </summary>
    public enum IndexType
    {
        /// <summary>
        /// As value 0, INDEX is what an unset IndexType holds, including TableIndexInfo.DbIndexType
        /// in a default-constructed struct.
        /// </summary>
        [EnumDescription("INDEX")]
        INDEX,

        /// <summary>
        /// In MySQL, a unique index also requires the combination of indexed field values to be
        /// distinct across rows.
        /// </summary>
        [EnumDescription("UNIQUE INDEX")]
        UNIQUE,

        /// <summary>
        /// In MySQL, FULLTEXT indexes apply to CHAR, VARCHAR and TEXT-family columns, all of which
        /// appear in DBDataType.
        /// </summary>
        [EnumDescription("FULLTEXT INDEX")]
        FULLTEXT,

        /// <summary>
        /// In MySQL, SPATIAL indexes apply to spatial geometry columns, and DBDataType has no
        /// member for such a column type.
        /// </summary>
        [EnumDescription("SPATIAL INDEX")]
        SPATIAL
    }

    /// <summary>
    /// IndexOrder is numbered by position, ASC = 0 and DESC = 1, so an unset IndexOrder value means
    /// ascending.
    /// </summary>
    public enum IndexOrder
    {
        /// <summary>
        /// Ascending is also MySQL's order when an index column gives no direction, so this member
        /// and an omitted direction describe the same ordering.
        /// </summary>
        [EnumDescription("ASC")]
        ASC, 

        /// <summary>
        /// For both members, the description text matches the member name exactly: "DESC" here and
        /// "ASC" above.
        /// </summary>
        [EnumDescription("DESC")]
        DESC
    }
}
