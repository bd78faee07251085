/*
 * Supplies a fixed XML document of search condition presets, plus small data classes used around
 * text parsing. TextParse only stores that document as a string and does no parsing itself, so any
 * reader has to match the element names and nesting written inside it. TextParseSetting pairs a
 * format version with a list of TextParseExpression entries. TextParseItem and TextParseOutputItem
 * each carry a name and a content string, and TextParseItem also records an expression name. None
 * of the types has methods or shared state; they are containers with public get/set properties and
 * implicit parameterless constructors, the shape that XmlSerializer and data binding work with.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Prisarix.Import
{
    /// <summary>
    /// Holds nothing but the default condition document and has no constructor logic or methods, so
    /// an instance exists only to reach the string. The field is per instance, not static, and not
    /// readonly. Each TextParse object therefore starts with the same text, and code can reassign
    /// the field on one object without affecting any other. Entries 10, 60, 70 and 90 end with an
    /// empty ParameterText element, while the other entries omit it, so a reader must accept both
    /// forms.
    /// </summary>
    public class TextParse
    {
        /// <summary>
        /// Default condition settings as one XML text: setting version 1 and ten ConditionRoot
        /// entries, numbered 1 to 10, with IDs 10 to 100 in steps of ten. Each entry is locked and
        /// holds one ConditionItem marked as the first expression, on a System.String text field
        /// compared with ComparisonText ID 14. Group, Person, Memo, InfoA and InfoB each appear as
        /// target table twice: once among entries 1 to 5 and again among 6 to 10. Only entry 90
        /// sets its decimal and date comparisons to IDs 12 and 6, where the others use 8 and 2.
        /// Only entry 10 has a ParameterCategoryTerm element. Because the literal is verbatim, a
        /// double quote inside it is written twice; a lone quote would end the string early and the
        /// file would not compile.
        /// </summary>
        public string ConditionSettingDefault = @"<?xml version=""1.0"" encoding=""utf-16""?>
<ConditionRootSetting xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <ConditionXMLSettingVersion>1</ConditionXMLSettingVersion>
  <ConditionRootList>
    <ConditionRoot>
      <ID>10</ID>
      <No>1</No>
      <Title>共通：家団体</Title>
      <IsLock>true</IsLock>
      <TargetTable>Group</TargetTable>
      <ConditionItemList>
        <ConditionItem>
          <No>1</No>
          <IsFirstExpression>true</IsFirstExpression>
          <IsRootExpressionAfterSecondGroup>false</IsRootExpressionAfterSecondGroup>
          <ExpressionFieldItem>
            <TypeFullName>System.String</TypeFullName>
            <ExpressionFieldType>Text</ExpressionFieldType>
            <Name>団体検索インデックス</Name>
            <Term>団体検索インデックス</Term>
          </ExpressionFieldItem>
          <BackgroundColor>#FFFFFF</BackgroundColor>
          <ComparisonCategory>
            <Type>と等しい</Type>
            <ID>8</ID>
            <Name>と等しい</Name>
          </ComparisonCategory>
          <ComparisonCheck>
            <Type>チェックがある</Type>
            <ID>20</ID>
            <Name>チェックがある</Name>
          </ComparisonCheck>
          <ComparisonDecimal>
            <Type>と等しい</Type>
            <ID>8</ID>
            <Name>と等しい</Name>
          </ComparisonDecimal>
          <ComparisonDate>
            <Type>である</Type>
            <ID>2</ID>
            <Name>である</Name>
          </ComparisonDate>
          <ComparisonText>
            <Type>を含む</Type>
            <ID>14</ID>
            <Name>を含む</Name>
          </ComparisonText>
          <ParameterCategoryTerm>
            <ID>1</ID>
            <Name />
          </ParameterCategoryTerm>
          <ParameterDateTerm>
            <Type>日付指定</Type>
            <ID>0</ID>
            <Name>日付指定</Name>
          </ParameterDateTerm>
          <ParameterDatePicked>2019-11-10T00:00:00</ParameterDatePicked>
          <ParameterDateNumber>0</ParameterDateNumber>
          <ParameterText />
        </ConditionItem>
      </ConditionItemList>
    </ConditionRoot>
    <ConditionRoot>
      <ID>20</ID>
      <No>2</No>
      <Title>共通：個人</Title>
      <IsLock>true</IsLock>
      <TargetTable>Person</TargetTable>
      <ConditionItemList>
        <ConditionItem>
          <No>1</No>
          <IsFirstExpression>true</IsFirstExpression>
          <IsRootExpressionAfterSecondGroup>false</IsRootExpressionAfterSecondGroup>
          <ExpressionFieldItem>
            <TypeFullName>System.String</TypeFullName>
            <ExpressionFieldType>Text</ExpressionFieldType>
            <Name>個人検索インデックス</Name>
            <Term>個人検索インデックス</Term>
          </ExpressionFieldItem>
          <BackgroundColor>#FFFFFFFF</BackgroundColor>
          <ComparisonCategory>
            <Type>と等しい</Type>
            <ID>8</ID>
            <Name>と等しい</Name>
          </ComparisonCategory>
          <ComparisonCheck>
            <Type>チェックがある</Type>
            <ID>20</ID>
            <Name>チェックがある</Name>
          </ComparisonCheck>
          <ComparisonDecimal>
            <Type>と等しい</Type>
            <ID>8</ID>
            <Name>と等しい</Name>
          </ComparisonDecimal>
          <ComparisonDate>
            <Type>である</Type>
            <ID>2</ID>
            <Name>である</Name>
          </ComparisonDate>
          <ComparisonText>
            <Type>を含む</Type>
            <ID>14</ID>
            <Name>を含む</Name>
          </ComparisonText>
          <ParameterDateTerm>
            <Type>日付指定</Type>
            <ID>0</ID>
            <Name>日付指定</Name>
          </ParameterDateTerm>
          <ParameterDatePicked>2019-11-10T00:00:00</ParameterDatePicked>
          <ParameterDateNumber>0</ParameterDateNumber>
        </ConditionItem>
      </ConditionItemList>
    </ConditionRoot>
    <ConditionRoot>
      <ID>30</ID>
      <No>3</No>
      <Title>共通：履歴</Title>
      <IsLock>true</IsLock>
      <TargetTable>Memo</TargetTable>
      <ConditionItemList>
        <ConditionItem>
          <No>1</No>
          <IsFirstExpression>true</IsFirstExpression>
          <IsRootExpressionAfterSecondGroup>false</IsRootExpressionAfterSecondGroup>
          <ExpressionFieldItem>
            <TypeFullName>System.String</TypeFullName>
            <ExpressionFieldType>Text</ExpressionFieldType>
            <Name>団体メモテキスト1</Name>
            <Term>メモ</Term>
          </ExpressionFieldItem>
          <BackgroundColor>#FFFFFFFF</BackgroundColor>
          <ComparisonCategory>
            <Type>と等しい</Type>
            <ID>8</ID>
            <Name>と等しい</Name>
          </ComparisonCategory>
          <ComparisonCheck>
            <Type>チェックがある</Type>
            <ID>20</ID>
            <Name>チェックがある</Name>
          </ComparisonCheck>
          <ComparisonDecimal>
            <Type>と等しい</Type>
            <ID>8</ID>
            <Name>と等しい</Name>
          </ComparisonDecimal>
          <ComparisonDate>
            <Type>である</Type>
            <ID>2</ID>
            <Name>である</Name>
          </ComparisonDate>
          <ComparisonText>
            <Type>を含む</Type>
            <ID>14</ID>
            <Name>を含む</Name>
          </ComparisonText>
          <ParameterDateTerm>
            <Type>日付指定</Type>
            <ID>0</ID>
            <Name>日付指定</Name>
          </ParameterDateTerm>
          <ParameterDatePicked>2019-11-10T00:00:00</ParameterDatePicked>
          <ParameterDateNumber>0</ParameterDateNumber>
        </ConditionItem>
      </ConditionItemList>
    </ConditionRoot>
    <ConditionRoot>
      <ID>40</ID>
      <No>4</No>
      <Title>共通：情報A</Title>
      <IsLock>true</IsLock>
      <TargetTable>InfoA</TargetTable>
      <ConditionItemList>
        <ConditionItem>
          <No>1</No>
          <IsFirstExpression>true</IsFirstExpression>
          <IsRootExpressionAfterSecondGroup>false</IsRootExpressionAfterSecondGroup>
          <ExpressionFieldItem>
            <TypeFullName>System.String</TypeFullName>
            <ExpressionFieldType>Text</ExpressionFieldType>
            <Name>情報A名前</Name>
            <Term>名前</Term>
          </ExpressionFieldItem>
          <BackgroundColor>#FFFFFFFF</BackgroundColor>
          <ComparisonCategory>
            <Type>と等しい</Type>
            <ID>8</ID>
            <Name>と等しい</Name>
          </ComparisonCategory>
          <ComparisonCheck>
            <Type>チェックがある</Type>
            <ID>20</ID>
            <Name>チェックがある</Name>
          </ComparisonCheck>
          <ComparisonDecimal>
            <Type>と等しい</Type>
            <ID>8</ID>
            <Name>と等しい</Name>
          </ComparisonDecimal>
          <ComparisonDate>
            <Type>である</Type>
            <ID>2</ID>
            <Name>である</Name>
          </ComparisonDate>
          <ComparisonText>
            <Type>を含む</Type>
            <ID>14</ID>
            <Name>を含む</Name>
          </ComparisonText>
          <ParameterDateTerm>
            <Type>日付指定</Type>
            <ID>0</ID>
            <Name>日付指定</Name>
          </ParameterDateTerm>
          <ParameterDatePicked>2019-11-09T00:00:00</ParameterDatePicked>
          <ParameterDateNumber>0</ParameterDateNumber>
        </ConditionItem>
      </ConditionItemList>
    </ConditionRoot>
    <ConditionRoot>
      <ID>50</ID>
      <No>5</No>
      <Title>共通：情報B</Title>
      <IsLock>true</IsLock>
      <TargetTable>InfoB</TargetTable>
      <ConditionItemList>
        <ConditionItem>
          <No>1</No>
          <IsFirstExpression>true</IsFirstExpression>
          <IsRootExpressionAfterSecondGroup>false</IsRootExpressionAfterSecondGroup>
          <ExpressionFieldItem>
            <TypeFullName>System.String</TypeFullName>
            <ExpressionFieldType>Text</ExpressionFieldType>
            <Name>情報B名前</Name>
            <Term>名前</Term>
          </ExpressionFieldItem>
          <BackgroundColor>#FFFFFFFF</BackgroundColor>
          <ComparisonCategory>
            <Type>と等しい</Type>
            <ID>8</ID>
            <Name>と等しい</Name>
          </ComparisonCategory>
          <ComparisonCheck>
            <Type>チェックがある</Type>
            <ID>20</ID>
            <Name>チェックがある</Name>
          </ComparisonCheck>
          <ComparisonDecimal>
            <Type>と等しい</Type>
            <ID>8</ID>
            <Name>と等しい</Name>
          </ComparisonDecimal>
          <ComparisonDate>
            <Type>である</Type>
            <ID>2</ID>
            <Name>である</Name>
          </ComparisonDate>
          <ComparisonText>
            <Type>を含む</Type>
            <ID>14</ID>
            <Name>を含む</Name>
          </ComparisonText>
          <ParameterDateTerm>
            <Type>日付指定</Type>
            <ID>0</ID>
            <Name>日付指定</Name>
          </ParameterDateTerm>
          <ParameterDatePicked>2019-11-10T00:00:00</ParameterDatePicked>
          <ParameterDateNumber>0</ParameterDateNumber>
        </ConditionItem>
      </ConditionItemList>
    </ConditionRoot>
    <ConditionRoot>
      <ID>60</ID>
      <No>6</No>
      <Title>リスト用：家団体</Title>
      <IsLock>true</IsLock>
      <TargetTable>Group</TargetTable>
      <ConditionItemList>
        <ConditionItem>
          <No>1</No>
          <IsFirstExpression>true</IsFirstExpression>
          <IsRootExpressionAfterSecondGroup>false</IsRootExpressionAfterSecondGroup>
          <ExpressionFieldItem>
            <TypeFullName>System.String</TypeFullName>
            <ExpressionFieldType>Text</ExpressionFieldType>
            <Name>団体検索インデックス</Name>
            <Term>団体検索インデックス</Term>
          </ExpressionFieldItem>
          <BackgroundColor>#FFFFFF</BackgroundColor>
          <ComparisonCategory>
            <Type>と等しい</Type>
            <ID>8</ID>
            <Name>と等しい</Name>
          </ComparisonCategory>
          <ComparisonCheck>
            <Type>チェックがある</Type>
            <ID>20</ID>
            <Name>チェックがある</Name>
          </ComparisonCheck>
          <ComparisonDecimal>
            <Type>と等しい</Type>
            <ID>8</ID>
            <Name>と等しい</Name>
          </ComparisonDecimal>
          <ComparisonDate>
            <Type>である</Type>
            <ID>2</ID>
            <Name>である</Name>
          </ComparisonDate>
          <ComparisonText>
            <Type>を含む</Type>
            <ID>14</ID>
            <Name>を含む</Name>
          </ComparisonText>
          <ParameterDateTerm>
            <Type>日付指定</Type>
            <ID>0</ID>
            <Name>日付指定</Name>
          </ParameterDateTerm>
          <ParameterDatePicked>0001-01-01T00:00:00</ParameterDatePicked>
          <ParameterDateNumber>0</ParameterDateNumber>
          <ParameterText />
        </ConditionItem>
      </ConditionItemList>
    </ConditionRoot>
    <ConditionRoot>
      <ID>70</ID>
      <No>7</No>
      <Title>リスト用：個人</Title>
      <IsLock>true</IsLock>
      <TargetTable>Person</TargetTable>
      <ConditionItemList>
        <ConditionItem>
          <No>1</No>
          <IsFirstExpression>true</IsFirstExpression>
          <IsRootExpressionAfterSecondGroup>false</IsRootExpressionAfterSecondGroup>
          <ExpressionFieldItem>
            <TypeFullName>System.String</TypeFullName>
            <ExpressionFieldType>Text</ExpressionFieldType>
            <Name>個人検索インデックス</Name>
            <Term>個人検索インデックス</Term>
          </ExpressionFieldItem>
          <BackgroundColor>#FFFFFFFF</BackgroundColor>
          <ComparisonCategory>
            <Type>と等しい</Type>
            <ID>8</ID>
            <Name>と等しい</Name>
          </ComparisonCategory>
          <ComparisonCheck>
            <Type>チェックがある</Type>
            <ID>20</ID>
            <Name>チェックがある</Name>
          </ComparisonCheck>
          <ComparisonDecimal>
            <Type>と等しい</Type>
            <ID>8</ID>
            <Name>と等しい</Name>
          </ComparisonDecimal>
          <ComparisonDate>
            <Type>である</Type>
            <ID>2</ID>
            <Name>である</Name>
          </ComparisonDate>
          <ComparisonText>
            <Type>を含む</Type>
            <ID>14</ID>
            <Name>を含む</Name>
          </ComparisonText>
          <ParameterDateTerm>
            <Type>日付指定</Type>
            <ID>0</ID>
            <Name>日付指定</Name>
          </ParameterDateTerm>
          <ParameterDatePicked>0001-01-01T00:00:00</ParameterDatePicked>
          <ParameterDateNumber>0</ParameterDateNumber>
          <ParameterText />
        </ConditionItem>
      </ConditionItemList>
    </ConditionRoot>
    <ConditionRoot>
      <ID>80</ID>
      <No>8</No>
      <Title>リスト用：履歴</Title>
      <IsLock>true</IsLock>
      <TargetTable>Memo</TargetTable>
      <ConditionItemList>
        <ConditionItem>
          <No>1</No>
          <IsFirstExpression>true</IsFirstExpression>
          <IsRootExpressionAfterSecondGroup>false</IsRootExpressionAfterSecondGroup>
          <ExpressionFieldItem>
            <TypeFullName>System.String</TypeFullName>
            <ExpressionFieldType>Text</ExpressionFieldType>
            <Name>団体メモテキスト1</Name>
            <Term>メモ</Term>
          </ExpressionFieldItem>
          <BackgroundColor>#FFFFFFFF</BackgroundColor>
          <ComparisonCategory>
            <Type>と等しい</Type>
            <ID>8</ID>
            <Name>と等しい</Name>
          </ComparisonCategory>
          <ComparisonCheck>
            <Type>チェックがある</Type>
            <ID>20</ID>
            <Name>チェックがある</Name>
          </ComparisonCheck>
          <ComparisonDecimal>
            <Type>と等しい</Type>
            <ID>8</ID>
            <Name>と等しい</Name>
          </ComparisonDecimal>
          <ComparisonDate>
            <Type>である</Type>
            <ID>2</ID>
            <Name>である</Name>
          </ComparisonDate>
          <ComparisonText>
            <Type>を含む</Type>
            <ID>14</ID>
            <Name>を含む</Name>
          </ComparisonText>
          <ParameterDateTerm>
            <Type>日付指定</Type>
            <ID>0</ID>
            <Name>日付指定</Name>
          </ParameterDateTerm>
          <ParameterDatePicked>2019-11-10T00:00:00</ParameterDatePicked>
          <ParameterDateNumber>0</ParameterDateNumber>
        </ConditionItem>
      </ConditionItemList>
    </ConditionRoot>
    <ConditionRoot>
      <ID>90</ID>
      <No>9</No>
      <Title>リスト用：情報A</Title>
      <IsLock>true</IsLock>
      <TargetTable>InfoA</TargetTable>
      <ConditionItemList>
        <ConditionItem>
          <No>1</No>
          <IsFirstExpression>true</IsFirstExpression>
          <IsRootExpressionAfterSecondGroup>false</IsRootExpressionAfterSecondGroup>
          <ExpressionFieldItem>
            <TypeFullName>System.String</TypeFullName>
            <ExpressionFieldType>Text</ExpressionFieldType>
            <Name>情報A名前</Name>
            <Term>名前</Term>
          </ExpressionFieldItem>
          <BackgroundColor>#FFFFFF</BackgroundColor>
          <ComparisonCategory>
            <Type>と等しい</Type>
            <ID>8</ID>
            <Name>と等しい</Name>
          </ComparisonCategory>
          <ComparisonCheck>
            <Type>チェックがある</Type>
            <ID>20</ID>
            <Name>チェックがある</Name>
          </ComparisonCheck>
          <ComparisonDecimal>
            <Type>以上</Type>
            <ID>12</ID>
            <Name>以上</Name>
          </ComparisonDecimal>
          <ComparisonDate>
            <Type>以前</Type>
            <ID>6</ID>
            <Name>以前</Name>
          </ComparisonDate>
          <ComparisonText>
            <Type>を含む</Type>
            <ID>14</ID>
            <Name>を含む</Name>
          </ComparisonText>
          <ParameterDateTerm>
            <Type>日付指定</Type>
            <ID>0</ID>
            <Name>日付指定</Name>
          </ParameterDateTerm>
          <ParameterDatePicked>0001-01-01T00:00:00</ParameterDatePicked>
          <ParameterDateNumber>0</ParameterDateNumber>
          <ParameterText />
        </ConditionItem>
      </ConditionItemList>
    </ConditionRoot>
    <ConditionRoot>
      <ID>100</ID>
      <No>10</No>
      <Title>リスト用：情報B</Title>
      <IsLock>true</IsLock>
      <TargetTable>InfoB</TargetTable>
      <ConditionItemList>
        <ConditionItem>
          <No>1</No>
          <IsFirstExpression>true</IsFirstExpression>
          <IsRootExpressionAfterSecondGroup>false</IsRootExpressionAfterSecondGroup>
          <ExpressionFieldItem>
            <TypeFullName>System.String</TypeFullName>
            <ExpressionFieldType>Text</ExpressionFieldType>
            <Name>情報B名前</Name>
            <Term>名前</Term>
          </ExpressionFieldItem>
          <BackgroundColor>#FFFFFFFF</BackgroundColor>
          <ComparisonCategory>
            <Type>と等しい</Type>
            <ID>8</ID>
            <Name>と等しい</Name>
          </ComparisonCategory>
          <ComparisonCheck>
            <Type>チェックがある</Type>
            <ID>20</ID>
            <Name>チェックがある</Name>
          </ComparisonCheck>
          <ComparisonDecimal>
            <Type>と等しい</Type>
            <ID>8</ID>
            <Name>と等しい</Name>
          </ComparisonDecimal>
          <ComparisonDate>
            <Type>である</Type>
            <ID>2</ID>
            <Name>である</Name>
          </ComparisonDate>
          <ComparisonText>
            <Type>を含む</Type>
            <ID>14</ID>
            <Name>を含む</Name>
          </ComparisonText>
          <ParameterDateTerm>
            <Type>日付指定</Type>
            <ID>0</ID>
            <Name>日付指定</Name>
          </ParameterDateTerm>
          <ParameterDatePicked>2019-11-12T00:00:00</ParameterDatePicked>
          <ParameterDateNumber>0</ParameterDateNumber>
        </ConditionItem>
      </ConditionItemList>
    </ConditionRoot>
  </ConditionRootList>
</ConditionRootSetting>";
    }

    /// <summary>
    /// Pairs a name with a content string, with no initializers, so both properties stay null until
    /// set. Unlike TextParseItem it has no ExpressionName, so an instance on its own does not
    /// record which expression it relates to. Any link back to an expression has to be kept by
    /// whatever holds these objects.
    /// </summary>
    public class TextParseOutputItem
    {
        /// <summary>
        /// Label of the entry. It is null on a new instance, and nothing here rejects empty values
        /// or duplicate names across a collection of these items.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Text payload for the entry, stored exactly as assigned, with no trimming or length
        /// limit. It is null until something sets it.
        /// </summary>
        public string Content { get; set; }
    }

    /// <summary>
    /// Top-level container for text parse configuration, laid out like ConditionRootSetting in the
    /// XML above: a version number beside a list. A new instance is ready to use, with version 1
    /// and an empty, non-null list, so callers can add expressions straight away without creating
    /// the list first.
    /// </summary>
    public class TextParseSetting
    {
        /// <summary>
        /// Format version of the setting, starting at 1 like ConditionXMLSettingVersion in the
        /// default condition document. Any call to the setter replaces this default, while code
        /// that never sets it sees 1.
        /// </summary>
        public int TextParseXMLSettingVersion { get; set; } = 1;

        /// <summary>
        /// Expressions, kept in list order. The list is initialized empty, so enumerating a fresh
        /// instance yields nothing instead of throwing. The initializer only covers new instances,
        /// though; assigning null through the public setter removes that guarantee for later
        /// readers.
        /// </summary>
        public List<TextParseExpression> TextParseExpressionList { get; set; } = new List<TextParseExpression>();
    }

    /// <summary>
    /// One parsed unit of text: the expression name it belongs to, a name, and the content. All
    /// three start null, so a consumer can tell a value that was never set from an empty string by
    /// checking for null before checking for length.
    /// </summary>
    public class TextParseItem
    {
        /// <summary>
        /// Name of the TextParseExpression this item is tied to. The tie is only a string, so
        /// renaming an expression does not update items that already hold the old name, and a
        /// lookup by that name would then find nothing.
        /// </summary>
        public string ExpressionName { get; set; } = null;
        /// <summary>
        /// Item label, null until set. The explicit null initializer has the same effect as the
        /// default a string property would get anyway.
        /// </summary>
        public string Name { get; set; } = null;
        /// <summary>
        /// Content text for the item, null until set. It is kept separate from Name, so the two can
        /// be filled independently and either one can stay null while the other is assigned.
        /// </summary>
        public string Content { get; set; } = null;
    }
}
