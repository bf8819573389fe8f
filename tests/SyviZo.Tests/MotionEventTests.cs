/*
 * Checks that handlers added to a provider from MotionIODevice.Events() receive exactly the
 * callbacks the device raises, and that adding and taking off delegates follows multicast rules.
 * Each test hooks lambdas that log through Record and raises callbacks with MotionIODevice.Raise,
 * which calls every advised sink. It then compares the whole log in order. xUnit creates a new
 * class instance per test, so device and calls start fresh each time.
 */
using System.Collections.Generic;
using SyviZo;
using Xunit;

// Each test keeps one handler on: taking off a provider's last handler releases the COM connection point,
// which only Windows does.
public class MotionEventTests
{
	private readonly MotionIODevice device = new MotionIODevice();
	private readonly List<object[]> calls = new List<object[]>();

	/// <summary>
	/// Stores a tag and the handler's arguments as one array. The values stay boxed with their own
	/// types, so expected entries must use matching types, such as 1u for a uint id.
	/// </summary>
	private void Record(params object[] call) => calls.Add(call);

	[Fact]
	public void EachHandlerGetsItsOwnEventsArgumentsOnce()
	{
		_DLPKFMotionIOEvents_Event events = device.Events();
		events.GALDELIOMotionIO_EventTriggered += (type, code) => Record("EventTriggered", type, code);
		events.GALDELIOMotionIO_TransactionFinished += id => Record("TransactionFinished", id);
		events.GALDELIOMotionIO_ItemValueChanged += (item, value) => Record("ItemValueChanged", item, value);
		events.GALDELIOMotionIO_PositionChanging += (mask, x, y, z, z1, z2, z3) => Record("PositionChanging", mask, x, y, z, z1, z2, z3);
		events.GALDELIOMotionIO_PositionChanged += (mask, x, y, z, z1, z2, z3) => Record("PositionChanged", mask, x, y, z, z1, z2, z3);
		events.GALDELIOMotionIO_InlineProcessControlFinished += (pad, result) => Record("InlineProcessControlFinished", pad, result);

		device.Raise(d => d.GALDELIOMotionIO_EventTriggered(1, 2));
		// 3000000000 is above int.MaxValue, so this checks that the uint id arrives whole and is
		// not wrapped to a negative int.
		device.Raise(d => d.GALDELIOMotionIO_TransactionFinished(3000000000));
		device.Raise(d => d.GALDELIOMotionIO_ItemValueChanged(4, 0.5));
		device.Raise(d => d.GALDELIOMotionIO_PositionChanging(5, 1.5, 2.5, 3.5, 4.5, 5.5, 6.5));
		device.Raise(d => d.GALDELIOMotionIO_PositionChanged(6, -1.5, -2.5, -3.5, -4.5, -5.5, -6.5));
		device.Raise(d => d.GALDELIOMotionIO_InlineProcessControlFinished(7, 8));

		// One entry per raise, in raise order, shows that each callback reached only its own
		// handler, and only once.
		Assert.Equal(new[]
		{
			new object[] { "EventTriggered", 1, 2 },
			new object[] { "TransactionFinished", 3000000000u },
			new object[] { "ItemValueChanged", 4, 0.5 },
			new object[] { "PositionChanging", 5, 1.5, 2.5, 3.5, 4.5, 5.5, 6.5 },
			new object[] { "PositionChanged", 6, -1.5, -2.5, -3.5, -4.5, -5.5, -6.5 },
			new object[] { "InlineProcessControlFinished", 7, 8 },
		}, calls);
	}

	[Fact]
	public void TakingOneHandlerOffLeavesTheOtherReceiving()
	{
		_DLPKFMotionIOEvents_Event events = device.Events();
		_DLPKFMotionIOEvents_GALDELIOMotionIO_ItemValueChangedEventHandler first = (item, value) => Record("first", item, value);
		events.GALDELIOMotionIO_ItemValueChanged += first;
		events.GALDELIOMotionIO_ItemValueChanged += (item, value) => Record("second", item, value);

		// Only first goes; the second lambda is a separate delegate and stays, keeping a handler
		// on this event.
		events.GALDELIOMotionIO_ItemValueChanged -= first;
		device.Raise(d => d.GALDELIOMotionIO_ItemValueChanged(9, 0.25));

		Assert.Equal(new[] { new object[] { "second", 9, 0.25 } }, calls);
	}

	[Fact]
	public void ADelegateAddedTwiceIsCalledTwiceAndNeedsTwoRemovals()
	{
		_DLPKFMotionIOEvents_Event events = device.Events();
		// This handler on another event stays on while twice is removed both times.
		events.GALDELIOMotionIO_EventTriggered += (type, code) => Record("kept");
		_DLPKFMotionIOEvents_GALDELIOMotionIO_TransactionFinishedEventHandler twice = id => Record("twice", id);
		events.GALDELIOMotionIO_TransactionFinished += twice;
		events.GALDELIOMotionIO_TransactionFinished += twice;

		// Raise 1 reaches both copies of twice, raise 2 reaches the one left after the first
		// removal, and raise 3 reaches none.
		device.Raise(d => d.GALDELIOMotionIO_TransactionFinished(1));
		events.GALDELIOMotionIO_TransactionFinished -= twice;
		device.Raise(d => d.GALDELIOMotionIO_TransactionFinished(2));
		events.GALDELIOMotionIO_TransactionFinished -= twice;
		device.Raise(d => d.GALDELIOMotionIO_TransactionFinished(3));

		Assert.Equal(new[] { new object[] { "twice", 1u }, new object[] { "twice", 1u }, new object[] { "twice", 2u } }, calls);
	}

	[Fact]
	public void TakingOffADelegateNeverAddedChangesNothing()
	{
		_DLPKFMotionIOEvents_Event events = device.Events();
		_DLPKFMotionIOEvents_GALDELIOMotionIO_PositionChangingEventHandler never = (mask, x, y, z, z1, z2, z3) => Record("never");

		// Removing a delegate that is not on the event, both before and after another is added,
		// leaves the added one in place.
		events.GALDELIOMotionIO_PositionChanging -= never;
		events.GALDELIOMotionIO_PositionChanging += (mask, x, y, z, z1, z2, z3) => Record("kept", mask);
		events.GALDELIOMotionIO_PositionChanging -= never;
		device.Raise(d => d.GALDELIOMotionIO_PositionChanging(3, 0, 0, 0, 0, 0, 0));

		Assert.Equal(new[] { new object[] { "kept", 3 } }, calls);
	}
}
