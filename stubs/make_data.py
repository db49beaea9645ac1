#!/usr/bin/env python3
"""Stand-in sample data: writes a small data folder of price files in the program's own
format, one file a symbol, for the start command, the stand-in server and the tests.

Usage: make_data.py FOLDER

Prices are a seeded random walk over the last seven years of weekdays, so every run gives the
same prices; only the dates move with the day it runs.
"""
import datetime
import os
import random
import sys

# folder, symbol, first close, yearly drift, daily volatility, daily volume
SYMBOLS = [
    ("nasdaq stocks", "AAPL", 60.0, 0.25, 0.015, 60000000),
    ("nasdaq stocks", "MSFT", 150.0, 0.20, 0.014, 25000000),
    ("nasdaq stocks", "INTC", 55.0, -0.12, 0.020, 35000000),
    ("nyse stocks", "KO", 52.0, 0.04, 0.009, 14000000),
    ("nyse stocks", "XOM", 68.0, 0.06, 0.016, 18000000),
    ("nyse stocks", "BRK.B", 220.0, 0.12, 0.010, 4000000),
    ("nyse etfs", "SPY", 310.0, 0.11, 0.010, 70000000),
]
YEARS = 7


def write_symbol(folder, symbol, first, drift, vol, volume, days):
    rnd = random.Random(symbol)
    close = first
    ticker = symbol.replace(".", "-") + ".US"
    lines = ["<TICKER>,<PER>,<DATE>,<TIME>,<OPEN>,<HIGH>,<LOW>,<CLOSE>,<VOL>,<OPENINT>"]
    for day in days:
        open_ = close * (1 + rnd.gauss(0, vol / 3))
        close = close * (1 + drift / 252 + rnd.gauss(0, vol))
        high = max(open_, close) * (1 + abs(rnd.gauss(0, vol / 2)))
        low = min(open_, close) * (1 - abs(rnd.gauss(0, vol / 2)))
        volume_day = int(volume * (0.6 + 0.8 * rnd.random()))
        lines.append("%s,D,%s,000000,%.2f,%.2f,%.2f,%.2f,%d,0" % (
            ticker, day.strftime("%Y%m%d"), open_, high, low, close, volume_day))
    name = symbol.lower().replace(".", "-") + ".us.txt"
    with open(os.path.join(folder, name), "w", newline="\n") as f:
        f.write("\n".join(lines) + "\n")


def main():
    top = sys.argv[1]
    today = datetime.date.today()
    start = today - datetime.timedelta(days=round(365.25 * YEARS))
    days = []
    day = start
    while day < today:
        if day.weekday() < 5:
            days.append(day)
        day += datetime.timedelta(days=1)
    for sub, symbol, first, drift, vol, volume in SYMBOLS:
        folder = os.path.join(top, sub)
        os.makedirs(folder, exist_ok=True)
        write_symbol(folder, symbol, first, drift, vol, volume, days)


if __name__ == "__main__":
    main()
