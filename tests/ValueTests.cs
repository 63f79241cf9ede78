/*
 * Checks how values copy. TextValue is set, assigned and cloned, and it also takes text from a
 * StringValue. AssignFrom refuses a source of another kind with ArgumentOutOfRangeException.
 * ArrayElementRef writes through to its array and compares by position.
 */
using System;
using Xunit;


/// <summary>
/// 值类型测试
/// </summary>
public class ValueTests
{
    [Fact]
    public void TextValueIsSetAssignedAndCloned()
    {
        TextValue text = new TextValue();
        text.AssignValue("甲");
        text.ge("属性");
        TextValue other = new TextValue();
        other.AssignFrom(text);
        TextValue copy = (TextValue)other.Clone();
        // Changing the original after cloning shows that the copy kept its own text and attribute.
        text.SetText("乙");
        Assert.Equal("甲", copy.ReadValue());
        Assert.Equal("属性", copy.ge());
    }

    [Fact]
    public void TextValueAssignsFromStringValue()
    {
        StringValue source = new StringValue();
        source.AssignValue("丙");
        TextValue text = new TextValue();
        text.AssignFrom(source);
        Assert.Equal("丙", text.GetText());
    }

    [Fact]
    public void AssignFromRefusesAnotherKind()
    {
        Assert.Throws<ArgumentOutOfRangeException>(() => new TextValue().AssignFrom(new ArrayElementRef()));
        Assert.Throws<ArgumentOutOfRangeException>(() => new ArrayElementRef().AssignFrom(new TextValue()));
    }

    [Fact]
    public void ArrayElementRefReadsWritesCopiesAndClones()
    {
        int[] items = { 1, 2, 3 };
        ArrayElementRef element = new ArrayElementRef();
        element.SetItems(items);
        element.SetIndex(1);
        element.AssignValue(7);
        // The write goes into the shared array, so items[1] changes from 2 to 7.
        Assert.Equal(7, items[1]);
        ArrayElementRef other = new ArrayElementRef();
        other.AssignFrom(element);
        ArrayElementRef copy = (ArrayElementRef)other.Clone();
        Assert.Equal(7, copy.ReadValue());
        Assert.True(copy.IsEqualTo(element));
        // Moving the copy to index 2 makes it unequal to element, which still points at index 1.
        copy.SetIndex(2);
        Assert.False(copy.IsEqualTo(element));
    }
}
