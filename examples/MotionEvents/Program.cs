using System;
using SyviZo;

MotionIODevice device = new MotionIODevice();
_DLPKFMotionIOEvents_Event events = device.Events();

_DLPKFMotionIOEvents_GALDELIOMotionIO_PositionChangedEventHandler onPosition = (mask, x, y, z, z1, z2, z3) =>
	Console.WriteLine($"PositionChanged: mask {mask}, X {x}, Y {y}, Z {z}, Z1 {z1}, Z2 {z2}, Z3 {z3}");
events.GALDELIOMotionIO_PositionChanged += onPosition;
events.GALDELIOMotionIO_TransactionFinished += id => Console.WriteLine($"TransactionFinished: {id}");

device.Raise(d => d.GALDELIOMotionIO_PositionChanged(1, 12.5, 40, 3, 0, 0, 0));
device.Raise(d => d.GALDELIOMotionIO_TransactionFinished(42));

// The TransactionFinished handler stays on: taking off the last one releases the COM connection point,
// which only Windows does. The position raised after this reaches no handler and prints nothing.
events.GALDELIOMotionIO_PositionChanged -= onPosition;
device.Raise(d => d.GALDELIOMotionIO_PositionChanged(1, 13, 40, 3, 0, 0, 0));
