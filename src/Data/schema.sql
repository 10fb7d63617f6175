CREATE TABLE IF NOT EXISTS movies (
    id INTEGER PRIMARY KEY,
    purchase_datetime DATE,
    item_name NVARCHAR NOT NULL,
    icon_url NVARCHAR,
    icon_image BINARY,
    updated_at DATE NOT NULL
);

CREATE TABLE IF NOT EXISTS movie_files (
    id INTEGER PRIMARY KEY,
    movie_id INT NOT NULL,
    bitrate INT NOT NULL,
    size INT NOT NULL,
    time INT NOT NULL
);

CREATE TABLE IF NOT EXISTS subscriptions (
    id INTEGER PRIMARY KEY,
    name NVARCHAR NOT NULL
);

CREATE TABLE IF NOT EXISTS subscription_movies (
    id INTEGER PRIMARY KEY,
    subscription_id INT NOT NULL,
    purchase_datetime DATE,
    item_name NVARCHAR NOT NULL,
    icon_url NVARCHAR,
    icon_image BINARY,
    updated_at DATE NOT NULL
);

CREATE TABLE IF NOT EXISTS subscription_movie_files (
    id INTEGER PRIMARY KEY,
    movie_id INT NOT NULL,
    bitrate INT NOT NULL,
    size INT NOT NULL,
    time INT NOT NULL
);
