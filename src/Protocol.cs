/*
 * Event kinds, and the wrapper that carries an event's data to its handler.
 */
namespace Reg.Protocol;

public enum AppEventType { EnterLevel, Win }

public class AppEvent<T> { public T Data; }
